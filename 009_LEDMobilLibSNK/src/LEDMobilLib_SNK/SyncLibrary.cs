/*
 * Synchronises a mobile device's local SQL Server Compact databases with a remote web service.
 * Pending customers, GPS tags, visits, orders, invoices, collections and warehouse movements are
 * each sent as a small XML document, one request per record, while balances, prices and whole
 * replacement database files come back. All methods share one static connection, conn, which
 * db_connection opens and db_dropconnection closes, and one proxy that ws_connection rebuilds
 * before every request from settings ayarlarioku reads out of the main database. Public entry
 * points rely on an earlier ws_baglanti_kontrol having loaded the credentials, the device ID and
 * the module flags. Uploads return a sent count or a negative code (-1 query, -2 connection, -3
 * server, -4 local update) and leave the reason in ERRORMESSAGE. tamesitle uploads before it
 * downloads, because each download deletes and replaces its database file.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;
using System.IO;
using System.Net;
using LEDMobilLib_ZENNEMEX.LEDMobilWS;
using LEDMobilLib_SNK;
using System.Windows.Forms;
using FENLATIA;
using BRAVANIX;
using Ionic.Zip;

namespace LEDMobilLib_SNK
{
    /// <summary>
    /// Static-only holder of the sync state: there is no instance data, so every caller shares the
    /// same connection, proxy, credentials and error text, and overlapping calls read and overwrite
    /// the same fields.
    /// </summary>
    public class SyncLibrary
    {
        /// <summary>
        /// Callback shapes the host UI supplies; the sync code only invokes them, so the host
        /// decides how each message is shown.
        /// </summary>
        public delegate void F_ADDSTATUS(String MESSAGE);
        public delegate void F_INSERTSTATUS(String MESSAGE);
        public delegate void F_UPDATEPROGRESS(int POSITION, int MAX);
        public delegate void F_UPDATESTATUS(String MESSAGE);
        public delegate void F_WAITSTART_PROGRESS();
        public delegate void F_WAITSTOP_PROGRESS();

        /// <summary>
        /// Invoked with per-row progress text such as "(3/10)" for the third of ten rows. Like the
        /// other status delegates it is called without a null check, so it must be assigned before
        /// any upload or download runs, or the call throws NullReferenceException.
        /// </summary>
        public static F_UPDATESTATUS UPDATESTATUS;
        /// <summary>
        /// Invoked once at the start of each step with that step's heading, for example the server
        /// check or one kind of upload.
        /// </summary>
        public static F_INSERTSTATUS INSERTSTATUS;
        /// <summary>
        /// Invoked after a step to append its outcome, such as "Tamamlandı." (done), "Başarısız!"
        /// (failed) or "TAMAMLANAMADI!" (could not complete), after the heading INSERTSTATUS wrote.
        /// </summary>
        public static F_ADDSTATUS ADDSTATUS;
        public static F_UPDATEPROGRESS UPDATEPROGRESS;

        /// <summary>
        /// ERRORMSG text of the most recent web service result; every call overwrites it, so it
        /// must be read right after the failing step.
        /// </summary>
        public static String wserror_msg = "";
        /// <summary>
        /// Exception message from the latest failed local query or command; db_query and db_execute
        /// set it, and callers copy it into ERRORMESSAGE with a prefix.
        /// </summary>
        public static String sql_error_msg = "";
        /// <summary>
        /// Message left for the UI when a public method returns false or a negative count; each
        /// failure path overwrites it, and nothing in this class clears it on success.
        /// </summary>
        public static String ERRORMESSAGE = "";
        /// <summary>
        /// The single shared connection: db_connection replaces it, and every db_query and
        /// db_execute runs against whatever file it currently points at, so only one of the three
        /// database files is open at a time.
        /// </summary>
        private static SqlCeConnection conn;

        /// <summary>
        /// Public proxy instance, replaced by ws_connection before each request, so it always holds
        /// the one used by the latest call.
        /// </summary>
        public static Service1 webService;

        /// <summary>
        /// Settings copied from the ayar table by ayarlarioku; they are empty until that runs, and
        /// afterwards they keep their last values, because ayarlarioku only overwrites the keys it
        /// finds.
        /// </summary>
        private static String wsurl = "";
        private static String wsfirmakod = "";
        private static String wskullanici = "";
        private static String wspass = "";
        /// <summary>
        /// Device identifier from BRAVANIX.lib.LTM_ver_cihazID, set by ws_baglanti_kontrol and
        /// LTM_CHEKSTRE before any web call and sent with every request.
        /// </summary>
        private static String wsuid = "";
        private static String versiyon = "";
        /// <summary>
        /// The one status form; sync_form_ac reuses it until sync_form_kapat disposes it and sets
        /// it back to null.
        /// </summary>
        private static sync_form syncform = null;

        /// <summary>
        /// Copy of the ERROR flag of the most recent web service result.
        /// </summary>
        public static bool wserror = false;
        /// <summary>
        /// Module flags taken from the server's answer in ws_modulayarla; tamesitle uses them to
        /// decide whether the vehicle-loading and warehouse-movement databases are uploaded and
        /// downloaded. Both stay false until that check succeeds.
        /// </summary>
        public static bool aracyuklemevar = false;
        public static bool depohareketvar = false;
        //----------------------------------------------------------
        private static bool db_connection(String database)
        {
            //------------------------------------------------------
            try
            {
                // Closing first releases any database a previous caller left open. On the very
                // first call conn is still null; the exception this raises is swallowed here, as
                // is any error from closing an already disposed connection.
                conn.Close();
            }
            catch
            {
            }
            try
            {
                conn.Dispose();
            }
            catch
            {
            }
            //------------------------------------------------------
            if (!File.Exists(database))
            {
                // A missing file returns false without opening anything; dbay_verigonder and
                // dhar_verigonder take this as nothing to send.
                return false;
            }
            //------------------------------------------------------
            String connection_string = "Data Source=" + database + "; Persist Security Info=False;";
            //------------------------------------------------------
            conn = new SqlCeConnection(connection_string);
            // If Open fails, the new connection is disposed and false is returned; callers that
            // don't check the result meet the failure on their first query or command instead.
            try
            {
                conn.Open();
            }
            catch
            {
                conn.Dispose();
                return false;
            }
            // True means conn is open on the named file; it stays open until db_dropconnection or
            // the next db_connection.
            return true;
        }
        //----------------------------------------------------------
        private static void db_dropconnection()
        {
            // Close, then Dispose; if Close throws, the catch still disposes, so the file handle
            // is released before, for example, db_dosyatasi deletes the database file.
            try
            {
                conn.Close();
                conn.Dispose();
            }
            catch
            {
                conn.Dispose();
            }
        }
        //----------------------------------------------------------
        private static int db_execute(String sqlcode, params SqlCeParameter[] parameters)
        {
            int sonuc;
            // Runs one non-query on the shared connection and returns the affected-row count. On
            // any exception it records the text in both ERRORMESSAGE and sql_error_msg and returns
            // -1 instead of throwing. Callers test only for a negative value, so an update that
            // matches no row (0) counts as success.
            SqlCeCommand sqlcmd = new SqlCeCommand(sqlcode, conn);
            // Only db_caribakiyeguncelle passes a parameter, for the text column BORCALACAK; every
            // other caller builds its values into the SQL text.
            foreach (SqlCeParameter p in parameters)
            {
                sqlcmd.Parameters.Add(p);
            }
            try
            {
                sonuc = sqlcmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                ERRORMESSAGE = e.Message;
                sql_error_msg = e.Message;
                sonuc = -1;
                sqlcmd.Dispose();
            }
            sqlcmd.Dispose();
            return sonuc;
        }
        //----------------------------------------------------------
        private static DataTable db_query(String sqlcode)
        {
            // Fills a new DataTable from the shared connection. Unlike db_execute, it rethrows
            // after storing the message in sql_error_msg, so every caller wraps it in try/catch
            // and builds its own "Sql Sorgu Hatası:" message from that field.
            SqlCeDataAdapter sqlda = new SqlCeDataAdapter(sqlcode, conn);
            DataTable dt = new DataTable();
            try
            {
                sqlda.Fill(dt);
            }
            catch (Exception e)
            {
                sql_error_msg = e.Message;
                throw;
            }
            sqlda.Dispose();
            return dt;
        }
        //----------------------------------------------------------
        private static void ws_connection()
        {
            // A new proxy is built for every request, so Url always reflects the current wsurl;
            // ayarlarioku must have run first, or the Url is empty.
            webService = new Service1();
            webService.Url = wsurl;
            webService.Timeout = 600000;
        }
        //----------------------------------------------------------
        private static String param(String s, int paramno, String ayrac)
        {
            // Returns piece number paramno, counting from 1, of s split on the one-character
            // separator ayrac. It scans s character by character and appends a character only
            // while the piece counter equals paramno. For param("A;B;C", 2, ";") the counter
            // becomes 2 at the first ';', 'B' is collected, the counter becomes 3 at the second
            // ';', and the result is "B".
            int i;
            String param = "";
            int parca = 1;

            for (i = 0; i < s.Length; i++)
            {
                // The test compares a one-character substring with ayrac, so a separator longer
                // than one character never matches and the whole string is piece 1.
                if (s.Substring(i, 1) == ayrac)
                {
                    // Every separator starts a new piece, so two separators in a row make an empty
                    // piece: "A;;C" with paramno 2 gives "". A paramno beyond the last piece or
                    // below 1 also gives "".
                    parca = parca + 1;
                }
                else
                {
                    if (parca == paramno)
                    {
                        param = param + s.Substring(i, 1);
                    }
                }
            }
            return param;

        }
        //----------------------------------------------------------
        private static bool ayarlarioku()
        {
            //ANA TABLOYU OKU
            //--------------------------------------------------------------------
            db_connection("LEDMobil_DB");
            //--------------------------------------------------------------------
            String sqlcode = "select TANIM,DEGER from ayar where substring(TANIM,1,2)='WS' ";
            // Loads the web service settings. It opens the main database, reads every ayar row
            // whose TANIM starts with "WS", and copies the four known keys into the static fields.
            // It returns false with ERRORMESSAGE set if the query throws or returns no rows.
            DataTable dt = new DataTable();
            try
            {
                dt = db_query(sqlcode);
            }
            catch
            {
                ERRORMESSAGE = "Sql Sorgu Hatası:" + sql_error_msg;
                dt.Dispose();
                return false;
            }
            //--------------------------------------------------------------------
            if (dt.Rows.Count == 0)
            {
                // A table with no WS rows at all counts as missing configuration, not as an empty
                // set of settings.
                ERRORMESSAGE = "WebServis Kullanıcı Bilgileri Bulunamadı!";
                dt.Dispose();
                return false;
            }
            //--------------------------------------------------------------------
            int i;
            String TANIM = "";
            String DEGER = "";
            // Rows are matched on exact TANIM. Unknown WS keys are ignored, and if a key appears
            // twice the later row wins, because each match simply overwrites the field.
            for (i = 0; i < dt.Rows.Count; i++)
            {
                // Values are read as text, so a DBNull DEGER becomes an empty string, which
                // ayar_kontrol then rejects.
                TANIM = dt.Rows[i]["TANIM"].ToString();
                DEGER = dt.Rows[i]["DEGER"].ToString();

                if (TANIM == "WSURL")
                {
                    wsurl = DEGER;
                }
                if (TANIM == "WSLISANSNO")
                {
                    wsfirmakod = DEGER;
                }
                if (TANIM == "WSKULLANICI")
                {
                    wskullanici = DEGER;
                }
                if (TANIM == "WSPAROLA")
                {
                    wspass = DEGER;
                }
            }
            //--------------------------------------------------------------------
            db_dropconnection();
            //--------------------------------------------------------------------
            return true;
        }
        //----------------------------------------------------------
        private static bool ayar_kontrol()
        {
            // Checks the settings in a fixed order: URL, the WSLISANSNO value, user name,
            // password. It stops at the first empty one, so the user sees only one LTM_mesaj
            // message per call even when several settings are missing.
            if (wsurl == "")
            {
                FENLATIA.lib.LTM_mesaj("Sunucu Tanımlı Değil!");
                return false;
            }
            else
            {
                if (wsfirmakod == "")
                {
                    FENLATIA.lib.LTM_mesaj("Firma Kodu Tanımlı Değil!");
                    return false;
                }
                else
                {
                    if (wskullanici == "")
                    {
                        FENLATIA.lib.LTM_mesaj("Kullanıcı Adı Tanımlı Değil!");
                        return false;
                    }
                    else
                    {
                        if (wspass == "")
                        {
                            FENLATIA.lib.LTM_mesaj("Kullanıcı Parolası Tanımlı Değil!");
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
            }
        }
        //----------------------------------------------------------
        private static void sync_form_ac(String durum)
        {
            // Creates the status form on first use; after that it only refreshes the text and
            // brings the form forward. Update repaints immediately, so the new text appears at
            // once rather than when the message loop next runs.
            if (syncform == null)
            {
                // The cursor is reset to the default before the form is shown.
                Cursor.Current = Cursors.Default;
                syncform = new sync_form();
                syncform.durum_yaz(durum);
                syncform.Show();
                syncform.Update();
            }
            else
            {
                syncform.durum_yaz(durum);
                syncform.Update();
                syncform.Activate();
            }
        }
        //----------------------------------------------------------
        private static void sync_form_kapat()
        {
            // Hides, disposes and clears the form, so the next sync_form_ac builds a new one; with
            // no form open it does nothing.
            if (syncform != null)
            {
                syncform.TopMost = false;
                syncform.Hide();
                syncform.Dispose();
                syncform = null;
            }
        }
        //----------------------------------------------------------
        private static bool dosyaadi_gecerli(String ad)
        {
            // Accepts only a bare file name from the server. Null, empty, "." and ".." are
            // rejected outright, and then any '/', '\\' or ':' rejects the name. "data1" passes;
            // "dir/data1" fails at the separator test.
            if (ad == null || ad.Length == 0 || ad == "." || ad == "..")
            {
                return false;
            }
            if (ad.IndexOfAny(new char[] { '/', '\\', ':' }) >= 0)
            {
                return false;
            }
            // Final test: Path.GetFileName strips everything up to the last directory separator,
            // so the name is kept only if that leaves it unchanged.
            return Path.GetFileName(ad) == ad;
        }
        //----------------------------------------------------------
        private static bool zipgirdisi_gecerli(String ad)
        {
            // Decides whether an archive entry may be extracted: the name must be non-empty,
            // contain no ':' and not be rooted, so names such as "/x" or "\\x" are refused.
            if (ad == null || ad.Length == 0 || ad.IndexOf(':') >= 0 || Path.IsPathRooted(ad))
            {
                return false;
            }
            // Splitting on both slash kinds checks every path segment, so "a/../b" and "..\\b" are
            // refused while "data1/data1" is kept.
            foreach (String parca in ad.Split('/', '\\'))
            {
                if (parca == "..")
                {
                    return false;
                }
            }
            return true;
        }
        //----------------------------------------------------------
        private static void db_dosyatasi(String temp,String db)
        {
            // Replaces database file db with the contents of the archive temp + ".zip". The
            // archive is expected to hold a folder named temp containing a file that is also named
            // temp, and that file is moved into place. For temp "X", X.zip is extracted to X\X,
            // that file replaces the deleted old database, and then the X folder and X.zip are
            // removed. The connection is dropped first so the old file is not held open while it
            // is deleted.
            db_dropconnection();

            //ESKI DOSYA  SILINIYOR
            if (File.Exists(db))
            {
                // If the old database cannot be deleted, the user sees the error and the method
                // stops, leaving the old database and the downloaded archive on disk.
                try
                {
                    File.Delete(db);
                }
                catch (Exception e)
                {
                    FENLATIA.lib.LTM_mesaj(e.Message);
                    return;
                }
            }
            //ISIM DEGISTIRILECEK
            if (Directory.Exists(temp))
            {
                // Removes any extraction folder left from an earlier run, ignoring errors, so the
                // extracted files land in an empty folder.
                try
                {
                    Directory.Delete(temp, true);
                }
                catch
                {
                }
            }

            //ZIP DOSYASI ACILIYOR

            ZipFile zip = Ionic.Zip.ZipFile.Read(temp + ".zip");
            // Entries are extracted with an empty base directory, so their relative paths resolve
            // against the current directory, where temp and db are also resolved. Errors from
            // opening the archive or extracting an entry are not caught here; they propagate to
            // the caller.
            foreach (ZipEntry e in zip)
            {
                if (!zipgirdisi_gecerli(e.FileName))
                {
                    // Entries that zipgirdisi_gecerli refuses are skipped without any message.
                    continue;
                }
                e.Extract("");
            }
            zip.Dispose();


            //ISIM DEGISTIRILMESI
            try
            {
                // Moves the extracted file to the database name; an exception here is caught and
                // ignored.
                File.Move(Path.Combine(temp, temp), db);
            }
            catch
            {
            }
            // This Directory.Delete has no recursive flag, so it only succeeds on a folder the
            // move has left empty.
            if (Directory.Exists(temp))
            {
                Directory.Delete(temp);
            }
            // The downloaded archive is removed last, once its contents have been used.
            if (File.Exists(temp + ".zip"))
            {
                File.Delete(temp + ".zip");
            }
        }
        //----------------------------------------------------------
        private static bool ws_modulayarla()
        {
            //--------------------------------------------------
            ServicePointManager.DefaultConnectionLimit = 100;
            // Asks the server for this device's module settings and keeps two flags from the first
            // row of the answer. The connection limit set just before is a process-wide
            // ServicePointManager setting, and this class sets it again before every request.
            ws_connection();
            // The heading is written before the request, so the user can see which step is waiting
            // on the network.
            INSERTSTATUS("Sunucu Bağlantısı Kontrol Ediliyor..");
            //--------------------------------------------------
            tTABLERESULT sonuc;
            try
            {
                // Only a WebException becomes a false return with a connection message; any other
                // exception from the call propagates to the caller of ws_baglanti_kontrol.
                sonuc = webService.modul_bilgi(wsfirmakod, wskullanici, wspass, wsuid, versiyon);
                ADDSTATUS("Başarılı.");
            }
            catch (System.Net.WebException)
            {
                // "Başarısız!" completes the status line opened above, and ERRORMESSAGE tells the
                // caller the device may be offline.
                ADDSTATUS("Başarısız!");
                ERRORMESSAGE = "Bağlantı Hatası ! Cihaz İnternete Bağlı Olmayabilir.";
                return false;
            }
            //--------------------------------------------------
            wserror = sonuc.ERROR;
            wserror_msg = sonuc.ERRORMSG;
            //--------------------------------------------------
            if (wserror == true)
            {
                ERRORMESSAGE = "Sunucu Üzerinde Hata Oluştu HATA:" + wserror_msg;
                return false;
            }
            //--------------------------------------------------
            DataTable dt = sonuc.DT;

            // Convert.ToBoolean accepts a bool or a numeric column value (0 is false). These flags
            // then decide whether tamesitle handles the vehicle-loading and warehouse-movement
            // databases.
            aracyuklemevar = Convert.ToBoolean(dt.Rows[0]["ARACYUKLEME"]);
            depohareketvar = Convert.ToBoolean(dt.Rows[0]["DEPOHAREKET"]);
            //--------------------------------------------------
            return true;
        }
        //------------------------------------------------
        public static bool ws_baglanti_kontrol()
        {
            bool sonuc;
            // Public entry that prepares a sync in a fixed order: settings, then device ID, then
            // validation, then the server module check. Each step needs the one before it, because
            // the checks read the fields ayarlarioku fills and every request sends wsuid.
            sonuc = ayarlarioku();
            if (sonuc == false)
            {
                // Replaces whatever ayarlarioku put in ERRORMESSAGE with a general "credentials
                // not defined" message; after a query failure, the detail is still in
                // sql_error_msg.
                ERRORMESSAGE = "Web Servis Kullanıcı Bilgileri Tanımlı Değil!";
                return false;
            }

            wsuid = BRAVANIX.lib.LTM_ver_cihazID();
            sonuc = ayar_kontrol();
            if (sonuc == false)
            {
                // ayar_kontrol has already shown its own message naming the first missing setting;
                // this broader one is left for the caller.
                ERRORMESSAGE = "Web Servis Kullanıcı Bilgileri Eksik Tanımlanmış!";
                return false;
            }
            //---------------------------
            return ws_modulayarla();


        }
        //------------------------------------------------
        private static bool aktarımlogkaydet(int tip)
        {
            //--------------------------------------------------
            ServicePointManager.DefaultConnectionLimit = 100;
            // Sends a transfer log entry whose tip the caller chooses: tamesitle passes 0,
            // db_verigonder 1, the customer balance update 2, the stock balance update 3 and
            // db_fiyatguncelle 4. Every exception is caught and turns into false, and all callers
            // ignore the result, so a failed log entry never fails the step that sent it.
            ws_connection();
            INSERTSTATUS("Aktarım Tamamlanıyor ..");
            //--------------------------------------------------
            tTABLERESULT sonuc;
            try
            {
                sonuc = webService.sp_logkaydet1(wsfirmakod, wskullanici, wspass, wsuid, versiyon, tip);
            }
            catch
            {
                return false;
            }
            //--------------------------------------------------

            wserror = sonuc.ERROR;
            wserror_msg = sonuc.ERRORMSG;
            //--------------------------------------------------
            if (wserror == true)
            {
                ERRORMESSAGE = "Sunucu Üzerinde Hata Oluştu HATA:" + wserror_msg;
                return false;
            }
            //--------------------------------------------------
            return true;
        }
        //------------------------------------------------
        private static int db_musterikaydet()
        {
            //CHUNVAN,ADRES,ILI,ILCESI,VERGIDAIRESI,VERGINO,TEL1,TEL2,CHYETKILI,ANAGRUP,ALTKATEGORI,KDVDAHIL
            //--------------------------------------------------
            INSERTSTATUS("Yeni Müşteriler Aktarılıyor..");
            //--------------------------------------------------
            String sqlcode = "select ID,CHUNVAN,ADRES,ILI,ILCESI,VERGIDAIRESI,VERGINO,TEL1,TEL2,CHYETKILI,";
            // Uploads device-created customers, one request each, and renumbers every accepted
            // customer locally to the server's ID. Returns -1 on a query error, 0 when nothing is
            // pending, the number accepted on success, -2 after a WebException and -3 after a
            // server error. After a break, the customers already handled stay renumbered.
            sqlcode = sqlcode + "coalesce(KDVDAHIL,0) as KDVDAHIL from chtanim ";
            // ONAYLI null counts as 0, so only rows explicitly marked 1 are skipped; accepted rows
            // get ONAYLI = 1 below, which keeps them out of the next run.
            sqlcode = sqlcode + "where coalesce(ONAYLI,0)<>1 ";
            //--------------------------------------------------
            DataTable dt = new DataTable();
            try
            {
                dt = db_query(sqlcode);
            }
            catch
            {
                // The query detail is in sql_error_msg; "TAMAMLANAMADI!" closes the step heading
                // INSERTSTATUS opened.
                ERRORMESSAGE = "Sql Sorgu Hatası:" + sql_error_msg;
                ADDSTATUS("TAMAMLANAMADI!");
                dt.Dispose();
                return -1;
            }
            //--------------------------------------------------
            if (dt.Rows.Count == 0)
            {
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                return 0;
            }
            //--------------------------------------------------
            int toplam_islemsayisi = 0;
            int gonderilen = 0;
            int i;
            String xml;
            //--------------------------------------------------
            int ID;
            String CHUNVAN;
            String ADRES;
            String IL;
            String ILCE;
            String VERGIDAIRESI;
            String VERGINO;
            String TEL1;
            String TEL2;
            String YETKILI;
            int KDVDAHIL;


            for (i = 0; i < dt.Rows.Count; i++)
            {
                // The counter shows the row being sent out of the total, e.g. "(3/10)" for the
                // third of ten customers.
                UPDATESTATUS("Yeni Müşterileri Aktarılıyor (" + (i + 1).ToString() + "/" + dt.Rows.Count + ")");

                xml = "";
                ID = Convert.ToInt32(dt.Rows[i]["ID"]);

                KDVDAHIL = Convert.ToInt32(dt.Rows[i]["KDVDAHIL"]);

                CHUNVAN = dt.Rows[i]["CHUNVAN"].ToString();
                ADRES = dt.Rows[i]["ADRES"].ToString();
                IL = dt.Rows[i]["ILI"].ToString();
                ILCE = dt.Rows[i]["ILCESI"].ToString();
                VERGIDAIRESI = dt.Rows[i]["VERGIDAIRESI"].ToString();
                VERGINO = dt.Rows[i]["VERGINO"].ToString();
                TEL1 = dt.Rows[i]["TEL1"].ToString();
                TEL2 = dt.Rows[i]["TEL2"].ToString();
                YETKILI = dt.Rows[i]["CHYETKILI"].ToString();

                // Each customer becomes one MUSTERI element. Free-text fields go through
                // SecurityElement.Escape, which replaces &, <, >, " and ' with entities, so a name
                // like "A & B" is sent as "A &amp; B".
                xml = xml + "\t<MUSTERI>";
                xml = xml + "\t<CHUNVAN>" + System.Security.SecurityElement.Escape(CHUNVAN) + "</CHUNVAN>\n";
                xml = xml + "\t<ADRES>" + System.Security.SecurityElement.Escape(ADRES) + "</ADRES>\n";
                xml = xml + "\t<IL>" + System.Security.SecurityElement.Escape(IL) + "</IL>\n";
                xml = xml + "\t<ILCE>" + System.Security.SecurityElement.Escape(ILCE) + "</ILCE>\n";
                xml = xml + "\t<VERGIDAIRESI>" + System.Security.SecurityElement.Escape(VERGIDAIRESI) + "</VERGIDAIRESI>\n";
                xml = xml + "\t<VERGINO>" + System.Security.SecurityElement.Escape(VERGINO) + "</VERGINO>\n";
                xml = xml + "\t<TEL1>" + System.Security.SecurityElement.Escape(TEL1) + "</TEL1>\n";
                xml = xml + "\t<TEL2>" + System.Security.SecurityElement.Escape(TEL2) + "</TEL2>\n";
                xml = xml + "\t<YETKILI>" + System.Security.SecurityElement.Escape(YETKILI) + "</YETKILI>\n";
                // KDVDAHIL was coalesced to 0 in the query and converted to int, so it is always
                // sent as a number.
                xml = xml + "\t<KDVDAHIL>" + KDVDAHIL.ToString() + "</KDVDAHIL>\n";

                xml = xml + "</MUSTERI>\n";
                //--------------------------------------------------
                ServicePointManager.DefaultConnectionLimit = 100;
                // A fresh proxy is built for each customer, and the credentials and device ID go
                // with every call.
                ws_connection();
                //--------------------------------------------------
                DataTable dtLog = new DataTable();
                tTABLERESULT sonuc;
                try
                {
                    // Only a WebException is caught here; any other exception from the call leaves
                    // the method.
                    sonuc = webService.sp_musterikaydet(wsfirmakod, wskullanici, wspass, wsuid, versiyon, xml);
                }
                catch (System.Net.WebException)
                {
                    //--------------------------------------
                    ERRORMESSAGE = "Bağlantı Hatası !";
                    // A network failure stops the loop and the method returns -2; customers not
                    // yet reached still have ONAYLI unset and are sent on the next run.
                    toplam_islemsayisi = -2;
                    break;
                }
                //--------------------------------------
                wserror = sonuc.ERROR;
                wserror_msg = sonuc.ERRORMSG;
                //--------------------------------------
                if (wserror == true)
                {
                    //--------------------------------------
                    ERRORMESSAGE = "Sunucu Üzerinde Hata Oluştu HATA:" + wserror_msg;
                    // A server-reported error stops the loop the same way, and the method returns
                    // -3.
                    toplam_islemsayisi = -3;
                    break;
                }
                //--------------------------------------
                dtLog = sonuc.DT;

                // SONUC in the first result row is the server's ID for the new customer. A value
                // of 0 or below means the customer was not accepted; the row stays pending and is
                // sent again next time.
                int sonuckayitno = Convert.ToInt32(dtLog.Rows[0]["SONUC"]);
                // On acceptance, the local customer takes the server's ID and ONAYLI = 1, and
                // every islem, stokhareket and ziyaret row that points at the old ID is repointed.
                // Example: local customer 12 accepted as 3400 turns chtanim row 12 into 3400 and
                // rewrites CHID 12 to 3400 in all three tables. As a result, the visits, orders,
                // invoices and collections sent later in db_verigonder carry the server's customer
                // ID.
                if (sonuckayitno > 0)
                {
                    //Listeye onaylandı olarak not düşülüyor.
                    db_execute("update chtanim set ID=" + sonuckayitno.ToString() + ",ONAYLI = 1 where ID=" + ID);
                    //---------------------------------------------------------
                    //stokhareket,islem(fatura,tahsilat,pos),ziyaret
                    db_execute("update islem set CHID=" + sonuckayitno.ToString() + " where CHID=" + ID);
                    // stokhareket lines carry CHID as well as their islem headers, so both tables
                    // are repointed.
                    db_execute("update stokhareket set CHID=" + sonuckayitno.ToString() + " where CHID=" + ID);
                    db_execute("update ziyaret set CHID=" + sonuckayitno.ToString() + " where CHID=" + ID);
                }
                //---------------------------------------------------------
                dtLog.Dispose();
                //---------------------------------------------------------
                if (sonuckayitno > 0)
                {
                    // Only accepted customers count toward the returned total.
                    gonderilen++;
                }
                //--------------------------------------
            }
            //--------------------------------------------------
            if (toplam_islemsayisi == 0)
            {
                // toplam_islemsayisi stays 0 unless the loop broke on an error, so it doubles as
                // the error code returned in the else branch.
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                return gonderilen;
            }
            else
            {
                dt.Dispose();
                ADDSTATUS("TAMAMLANAMADI!");
                return toplam_islemsayisi;
            }

        }
        //------------------------------------------------
        private static int db_gpsetiketkaydet()
        {
            //--------------------------------------------------
            INSERTSTATUS("Gps Etiketlemeleri Aktarılıyor..");
            //--------------------------------------------------
            String sqlcode = "select ID,coalesce(GPSENLEM,0) as GPSENLEM,coalesce(GPSBOYLAM,0) as GPSBOYLAM from chtanim ";
            // Uploads the GPS position of every customer whose GPSGUNCELLENDI is 1, one request
            // each, with the same return codes as db_musterikaydet (-1 query, 0 nothing, count, -2
            // connection, -3 server). Null coordinates become 0 in the query.
            sqlcode = sqlcode + "where coalesce(GPSGUNCELLENDI,0)=1 ";
            //--------------------------------------------------
            DataTable dt = new DataTable();
            try
            {
                dt = db_query(sqlcode);
            }
            catch
            {
                ERRORMESSAGE = "Sql Sorgu Hatası:" + sql_error_msg;
                dt.Dispose();
                ADDSTATUS("TAMAMLANAMADI!");
                return -1;
            }
            //--------------------------------------------------
            if (dt.Rows.Count == 0)
            {
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                return 0;
            }
            //--------------------------------------------------
            int toplam_islemsayisi = 0;
            int gonderilen = 0;
            int i;
            String xml;
            //--------------------------------------------------
            int ID;
            int ENLEM;
            int BOYLAM;


            for (i = 0; i < dt.Rows.Count; i++)
            {
                UPDATESTATUS("Gps Etiketlemeleri Aktarılıyor..(" + (i + 1).ToString() + "/" + dt.Rows.Count + ")");

                xml = "";
                // The customer's current ID, already replaced by the server ID for customers
                // accepted earlier in the same run, is sent as CHID.
                ID = Convert.ToInt32(dt.Rows[i]["ID"]);
                // Coordinates are read with Convert.ToInt32 and sent as whole numbers;
                // Convert.ToInt32 rounds a fractional value to the nearest integer, with halves
                // going to the even neighbour, so 40.5 becomes 40 and 41.5 becomes 42.
                ENLEM = Convert.ToInt32(dt.Rows[i]["GPSENLEM"]);
                BOYLAM = Convert.ToInt32(dt.Rows[i]["GPSBOYLAM"]);


                xml = xml + "\t<GPSETIKET>";
                xml = xml + "\t<CHID>" + ID + "</CHID>\n";
                xml = xml + "\t<GPSENLEM>" + ENLEM.ToString() + "</GPSENLEM>\n";
                xml = xml + "\t<GPSBOYLAM>" + BOYLAM.ToString() + "</GPSBOYLAM>\n";

                xml = xml + "</GPSETIKET>\n";
                //--------------------------------------------------
                ServicePointManager.DefaultConnectionLimit = 100;
                ws_connection();
                //--------------------------------------------------
                DataTable dtLog = new DataTable();
                tTABLERESULT sonuc;
                try
                {
                    sonuc = webService.sp_gpsetiketkaydet(wsfirmakod, wskullanici, wspass, wsuid, versiyon, xml);
                }
                catch (System.Net.WebException)
                {
                    //--------------------------------------
                    toplam_islemsayisi = -2;
                    ERRORMESSAGE = "Bağlantı Hatası !";
                    break;
                }
                //--------------------------------------
                wserror = sonuc.ERROR;
                wserror_msg = sonuc.ERRORMSG;
                //--------------------------------------
                if (wserror == true)
                {
                    //--------------------------------------
                    toplam_islemsayisi = -3;
                    ERRORMESSAGE = "Sunucu Üzerinde Hata Oluştu HATA:" + wserror_msg;
                    break;
                    //--------------------------------------
                }
                //--------------------------------------
                dtLog = sonuc.DT;

                // Only a positive SONUC counts as sent; nothing is written back to chtanim here,
                // so the next run's selection again depends only on GPSGUNCELLENDI.
                int sonuckayitno = Convert.ToInt32(dtLog.Rows[0]["SONUC"]);
                dtLog.Dispose();
                //---------------------------------------------------------
                if (sonuckayitno > 0)
                {
                    gonderilen++;
                }
                //--------------------------------------
            }
            //--------------------------------------------------
            if (toplam_islemsayisi == 0)
            {
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                return gonderilen;
            }
            else
            {
                dt.Dispose();
                ADDSTATUS("TAMAMLANAMADI!");
                return toplam_islemsayisi;
            }

        }
        //------------------------------------------------
        private static int db_ziyaretkaydet()
        {
            //--------------------------------------------------
            INSERTSTATUS("Ziyaret Kayıtları Aktarılıyor..");
            //--------------------------------------------------
            String sqlcode = "select ID,CHID,convert(nvarchar,BASLANGICTARIH,101) as BASTARIH, ";
            // Uploads visits whose DURUM is not 3 (null counts as 0), one request each, and marks
            // each accepted visit with the server's ID. Dates come out of SQL as text in style 101
            // (mm/dd/yyyy), and hours and minutes come as separate columns; missing end values are
            // coalesced to 0 so the conversions below always have a value to read.
            sqlcode = sqlcode + "convert(nvarchar,coalesce(BITISTARIH,0),101) as BITTARIH,BASLANGICSAAT,coalesce(BITISSAAT,0) as BITISSAAT,";
            sqlcode = sqlcode + "BASLANGICDAKIKA,coalesce(BITISDAKIKA,0) as BITISDAKIKA,coalesce(GPSONAY,0)as GPSONAY,";
            sqlcode = sqlcode + "coalesce(ZIYARETNETICE,0)as ZIYARETNETICE,ZIYARETNETICESTR ";
            sqlcode = sqlcode + "from ziyaret where coalesce(DURUM,0)<>3 "; //2=Ziyaret başla 3=Kayıt edildi
            //--------------------------------------------------
            DataTable dt = new DataTable();
            try
            {
                dt = db_query(sqlcode);
            }
            catch
            {
                ERRORMESSAGE = "Sql Sorgu Hatası:" + sql_error_msg;
                dt.Dispose();
                ADDSTATUS("TAMAMLANAMADI!");
                return -1;
            }
            //--------------------------------------------------
            if (dt.Rows.Count == 0)
            {
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                return 0;
            }
            //--------------------------------------------------
            int toplam_islemsayisi = 0;
            int gonderilen = 0;
            int i;
            String xml;
            //--------------------------------------------------
            int ID;
            int CHID;
            DateTime BASTARIH;
            int BASSAAT;
            int BASDAKIKA;
            DateTime BITTARIH;
            int BITSAAT;
            int BITDAKIKA;
            DateTime BASLANGICTARIHSAAT;
            DateTime BITISTARIHSAAT;
            int GPSONAY;
            int SONUC;
            String SONUCSTR;


            for (i = 0; i < dt.Rows.Count; i++)
            {
                UPDATESTATUS("Ziyaret Kayıtları Aktarılıyor..(" + (i + 1).ToString() + "/" + dt.Rows.Count + ")");

                xml = "";
                ID = Convert.ToInt32(dt.Rows[i]["ID"]);
                CHID = Convert.ToInt32(dt.Rows[i]["CHID"]);
                // The date text is parsed with Convert.ToDateTime under the device's current
                // culture.
                BASTARIH = Convert.ToDateTime(dt.Rows[i]["BASTARIH"]);
                BASSAAT = Convert.ToInt32(dt.Rows[i]["BASLANGICSAAT"]);
                BASDAKIKA = Convert.ToInt32(dt.Rows[i]["BASLANGICDAKIKA"]);
                BITTARIH = Convert.ToDateTime(dt.Rows[i]["BITTARIH"]);
                BITSAAT = Convert.ToInt32(dt.Rows[i]["BITISSAAT"]);
                BITDAKIKA = Convert.ToInt32(dt.Rows[i]["BITISDAKIKA"]);
                // Start and end are rebuilt from the date's year, month and day plus the stored
                // hour and minute, with seconds fixed at 0; hour 9 and minute 5 give a time part
                // of 09:05. An hour outside 0–23 or a minute outside 0–59 makes the DateTime
                // constructor throw.
                BASLANGICTARIHSAAT = new DateTime(BASTARIH.Year, BASTARIH.Month, BASTARIH.Day, BASSAAT, BASDAKIKA, 0);
                BITISTARIHSAAT = new DateTime(BITTARIH.Year, BITTARIH.Month, BITTARIH.Day, BITSAAT, BITDAKIKA, 0);
                GPSONAY = Convert.ToInt32(dt.Rows[i]["GPSONAY"]);
                // A null ZIYARETNETICE was coalesced to 0; its text counterpart goes out escaped
                // as SONUCSTR.
                SONUC = Convert.ToInt32(dt.Rows[i]["ZIYARETNETICE"]);
                SONUCSTR = dt.Rows[i]["ZIYARETNETICESTR"].ToString();


                xml = xml + "\t<ZIYARET>";
                xml = xml + "\t<CHID>" + CHID.ToString() + "</CHID>\n";
                // Times go out month first with dots, then a 24-hour time, e.g. a visit starting
                // at 14:30 ends in "14:30". SONUCSTR is the only free-text field, so it is the
                // only one escaped.
                xml = xml + "\t<BASTARIHSAAT>" + BASLANGICTARIHSAAT.ToString("MM.dd.yyyy HH:mm") + "</BASTARIHSAAT>\n";
                xml = xml + "\t<BITTARIHSAAT>" + BITISTARIHSAAT.ToString("MM.dd.yyyy HH:mm") + "</BITTARIHSAAT>\n";
                xml = xml + "\t<GPSONAY>" + GPSONAY.ToString() + "</GPSONAY>\n";
                xml = xml + "\t<SONUC>" + SONUC.ToString() + "</SONUC>\n";
                xml = xml + "\t<SONUCSTR>" + System.Security.SecurityElement.Escape(SONUCSTR) + "</SONUCSTR>\n";

                xml = xml + "</ZIYARET>\n";
                //--------------------------------------------------
                ServicePointManager.DefaultConnectionLimit = 100;
                ws_connection();
                //--------------------------------------------------
                DataTable dtLog = new DataTable();
                tTABLERESULT sonuc;
                try
                {
                    sonuc = webService.sp_ziyaretkaydet(wsfirmakod, wskullanici, wspass, wsuid, versiyon, xml);
                }
                catch (System.Net.WebException)
                {
                    //--------------------------------------
                    toplam_islemsayisi = -2;
                    ERRORMESSAGE = "Bağlantı Hatası !";
                    break;
                }
                //--------------------------------------
                wserror = sonuc.ERROR;
                wserror_msg = sonuc.ERRORMSG;
                //--------------------------------------
                if (wserror == true)
                {
                    //--------------------------------------
                    toplam_islemsayisi = -3;
                    ERRORMESSAGE = "Sunucu Üzerinde Hata Oluştu HATA:" + wserror_msg;
                    break;
                    //--------------------------------------
                }
                //--------------------------------------
                dtLog = sonuc.DT;

                // A positive SONUC is the server's visit ID. It is stored in KAYITZIYARETID and
                // DURUM is set to 3, which removes the visit from the next selection and lets the
                // later order, invoice and collection uploads read this ID through their ziyaret
                // joins.
                int sonuckayitno = Convert.ToInt32(dtLog.Rows[0]["SONUC"]);
                if (sonuckayitno > 0)
                {
                    db_execute("update ziyaret set KAYITZIYARETID=" + sonuckayitno + ",DURUM = 3 where ID=" + ID);
                }
                //---------------------------------------------------------
                dtLog.Dispose();
                //---------------------------------------------------------
                if (toplam_islemsayisi == 2)
                {
                    db_execute("delete from ziyaret where ID= " + ID);
                }
                //---------------------------------------------------------
                gonderilen++;
                //--------------------------------------
            }
            //--------------------------------------------------
            if (toplam_islemsayisi == 0)
            {
                // In this method gonderilen counts every visit the server answered without error,
                // whatever its SONUC, whereas the other uploads count only positive results.
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                return gonderilen;
            }
            else
            {
                dt.Dispose();
                ADDSTATUS("TAMAMLANAMADI!");
                return toplam_islemsayisi;
            }

        }
        //------------------------------------------------
        private static int db_tahsilatkaydet()
        {
            //--------------------------------------------------
            INSERTSTATUS("Tahsilatlar Aktarılıyor..");
            //--------------------------------------------------
            String sqlcode = "select ";
            // Uploads collections (ISLEMTIPI 0 to 3) whose DURUM is not 3; the CASE turns each
            // type number into the two-character code sent in TIP, e.g. 2 becomes 'Z1'. Two LEFT
            // JOINs supply server-side IDs, the linked visit's KAYITZIYARETID and the linked
            // invoice's KAYITEVRAKID, each 0 when there is no link. This is why it runs after the
            // visit and invoice uploads have stored those IDs.
            sqlcode = sqlcode + "i.ID,i.CHID,coalesce(i.DURUM,0)as DURUM,coalesce(i.KAYITEVRAKID,0) as EVRAKID,";
            sqlcode = sqlcode + "case ";
            sqlcode = sqlcode + "when i.ISLEMTIPI=0 then 'N2' ";
            sqlcode = sqlcode + "when i.ISLEMTIPI=1 then 'M1' ";
            sqlcode = sqlcode + "when i.ISLEMTIPI=2 then 'Z1' ";
            sqlcode = sqlcode + "when i.ISLEMTIPI=3 then 'P1' ";
            // Any other ISLEMTIPI would give a null TIP, but the WHERE clause admits only 0 to 3.
            sqlcode = sqlcode + "end as TIP,i.EVRAKNO,i.TUTAR,i.TARIH,i.VADETARIH,coalesce(i.BANKAID,0)as BANKAID, ";
            sqlcode = sqlcode + "i.CEKSENETNO,i.HESAPNO,coalesce(i.ACIKLAMA,'') as ACIKLAMA,i.CIROLU,i.BORCLUSU,coalesce(i.POSID,0)as POSID,i.HAROZELKOD, ";
            sqlcode = sqlcode + "coalesce(z.ID,0) as ZID,coalesce(z.KAYITZIYARETID,0) as ZIYARETID ";
            sqlcode = sqlcode + ",coalesce(i1.KAYITEVRAKID,0) as BAGLIFATURAID ";
            sqlcode = sqlcode + "from islem i LEFT JOIN ziyaret z on (i.ZIYARETID = z.ID) LEFT JOIN islem i1 on (i.BAGLIFATURAID=i1.ID)";
            sqlcode = sqlcode + "where ((i.ISLEMTIPI=0)or (i.ISLEMTIPI=1) or (i.ISLEMTIPI=2) or (i.ISLEMTIPI=3))  ";
            sqlcode = sqlcode + "and coalesce(i.DURUM,0)<>3 ";
            //--------------------------------------------------
            DataTable dt = new DataTable();
            //--------------------------------------------------
            try
            {
                dt = db_query(sqlcode);
            }
            catch
            {
                ERRORMESSAGE = "Sql Sorgu Hatası:" + sql_error_msg;
                dt.Dispose();
                ADDSTATUS("TAMAMLANAMADI!");
                return -1;
            }
            //--------------------------------------------------
            if (dt.Rows.Count == 0)
            {
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                return 0;
            }
            //--------------------------------------------------
            int toplam_islemsayisi = 0;
            int gonderilen = 0;
            int i;
            String xml;
            //--------------------------------------------------

            DateTime TARIH;
            DateTime VADETARIH;
            int ID;
            int CHID;
            int BAGLIFATUARID;
            int EVRAKID;
            int DURUM;
            int POSID;
            int ZIYARETID;
            int BANKAID;
            int CIROLU;
            String TIP;
            String EVRAKNO;
            String CEKSENETNO;
            String HESAPNO;
            String BORCLUADI;
            String HAROZELKOD;
            String TUTAR;
            String ACIKLAMA;

            for (i = 0; i < dt.Rows.Count; i++)
            {
                UPDATESTATUS("Tahsilatlar Aktarılıyor..(" + (i + 1).ToString() + "/" + dt.Rows.Count + ")");

                xml = "";
                // TARIH and VADETARIH are not coalesced; both are converted directly to DateTime.
                TARIH = Convert.ToDateTime(dt.Rows[i]["TARIH"]);
                VADETARIH = Convert.ToDateTime(dt.Rows[i]["VADETARIH"]);
                ID = Convert.ToInt32(dt.Rows[i]["ID"]);
                CHID = Convert.ToInt32(dt.Rows[i]["CHID"]);
                BAGLIFATUARID = Convert.ToInt32(dt.Rows[i]["BAGLIFATURAID"]);
                EVRAKID = Convert.ToInt32(dt.Rows[i]["EVRAKID"]);
                DURUM = Convert.ToInt32(dt.Rows[i]["DURUM"]);
                POSID = Convert.ToInt32(dt.Rows[i]["POSID"]);
                ZIYARETID = Convert.ToInt32(dt.Rows[i]["ZIYARETID"]);
                BANKAID = Convert.ToInt32(dt.Rows[i]["BANKAID"]);
                CIROLU = Convert.ToInt32(dt.Rows[i]["CIROLU"]);
                TIP = dt.Rows[i]["TIP"].ToString();
                EVRAKNO = dt.Rows[i]["EVRAKNO"].ToString();
                CEKSENETNO = dt.Rows[i]["CEKSENETNO"].ToString();
                HESAPNO = dt.Rows[i]["HESAPNO"].ToString();
                BORCLUADI = dt.Rows[i]["BORCLUSU"].ToString();
                HAROZELKOD = dt.Rows[i]["HAROZELKOD"].ToString();
                TUTAR = dt.Rows[i]["TUTAR"].ToString();
                ACIKLAMA = dt.Rows[i]["ACIKLAMA"].ToString();

                xml = xml + "\t<TAHSILAT>";
                // EVRAKID is the server ID from an earlier upload (0 for a row never accepted) and
                // DURUM is the local state; both are sent, so the server receives the record's
                // history along with it.
                xml = xml + "\t<EVRAKID>" + EVRAKID.ToString() + "</EVRAKID>\n";
                xml = xml + "\t<DURUM>" + DURUM.ToString() + "</DURUM>\n";
                xml = xml + "\t<TIP>" + TIP + "</TIP>\n";
                xml = xml + "\t<CHID>" + CHID.ToString() + "</CHID>\n";
                xml = xml + "\t<FATURAID>" + BAGLIFATUARID.ToString() + "</FATURAID>\n";
                xml = xml + "\t<POSID>" + POSID.ToString() + "</POSID>\n";
                xml = xml + "\t<TUTAR>" + TUTAR.ToString() + "</TUTAR>\n";
                // Dates go out as MM.dd.yyyy, month first with dots.
                xml = xml + "\t<TARIH>" + TARIH.ToString("MM.dd.yyyy") + "</TARIH>\n";
                xml = xml + "\t<VADETARIH>" + VADETARIH.ToString("MM.dd.yyyy") + "</VADETARIH>\n";
                xml = xml + "\t<EVRAKNO>" + EVRAKNO + "</EVRAKNO>\n";
                xml = xml + "\t<ACIKLAMA>" + System.Security.SecurityElement.Escape(ACIKLAMA) + "</ACIKLAMA>\n";
                xml = xml + "\t<HAROZELKOD>" + HAROZELKOD + "</HAROZELKOD>\n";
                xml = xml + "\t<ZIYARETID>" + ZIYARETID.ToString() + "</ZIYARETID>\n";
                xml = xml + "\t<BANKAID>" + BANKAID.ToString() + "</BANKAID>\n";
                // BANKASUBE is always sent as a single space.
                xml = xml + "\t<BANKASUBE> </BANKASUBE>\n";
                xml = xml + "\t<CEKSENETNO>" + CEKSENETNO + "</CEKSENETNO>\n";
                xml = xml + "\t<HESAPNO>" + HESAPNO + "</HESAPNO>\n";
                xml = xml + "\t<CIROLU>" + CIROLU.ToString() + "</CIROLU>\n";
                xml = xml + "\t<BORCLUADI>" + BORCLUADI + "</BORCLUADI>\n";



                xml = xml + "</TAHSILAT>\n";
                //--------------------------------------------------
                ServicePointManager.DefaultConnectionLimit = 100;
                ws_connection();
                //--------------------------------------------------
                DataTable dtLog = new DataTable();
                tTABLERESULT sonuc;
                try
                {
                    // As in the other per-record uploads, only a WebException is caught; other
                    // exceptions leave the method.
                    sonuc = webService.sp_tahsilatkaydet(wsfirmakod, wskullanici, wspass, wsuid, versiyon, xml);

                }
                catch (System.Net.WebException)
                {
                    //--------------------------------------
                    toplam_islemsayisi = -2;
                    ERRORMESSAGE = "Bağlantı Hatası !";
                    break;
                }
                //--------------------------------------
                wserror = sonuc.ERROR;
                wserror_msg = sonuc.ERRORMSG;
                //--------------------------------------
                if (wserror == true)
                {
                    //--------------------------------------
                    toplam_islemsayisi = -3;
                    ERRORMESSAGE = "Sunucu Üzerinde Hata Oluştu HATA:" + wserror_msg;
                    break;
                    //--------------------------------------
                }
                //--------------------------------------
                dtLog = sonuc.DT;

                // A positive SONUC is stored as KAYITEVRAKID and DURUM becomes 3, which removes
                // the row from later selections.
                int sonuckayitno = Convert.ToInt32(dtLog.Rows[0]["SONUC"]);
                if (sonuckayitno > 0)
                {
                    db_execute("update islem set KAYITEVRAKID=" + sonuckayitno + ",DURUM = 3 where ID=" + ID);
                }
                // A row whose local DURUM was 2 is deleted after the call, whether or not the
                // server accepted it.
                if (DURUM == 2)
                {
                    db_execute("delete from islem where ID= " + ID);
                }
                //--------------------------------------
                dtLog.Dispose();
                //--------------------------------------
                if (sonuckayitno > 0)
                {
                    gonderilen++;
                }
                //--------------------------------------
            }
            //--------------------------------------------------
            if (toplam_islemsayisi == 0)
            {
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                return gonderilen;
            }
            else
            {
                dt.Dispose();
                ADDSTATUS("TAMAMLANAMADI!");
                return toplam_islemsayisi;
            }

        }
        //------------------------------------------------
        private static int db_evraktahsilatkaydet()
        {
            //--------------------------------------------------
            INSERTSTATUS("Evrak Tahsilatları Aktarılıyor..");
            //--------------------------------------------------
            String sqlcode = "select ";
            // Same flow as db_tahsilatkaydet for document collections: ISLEMTIPI 14 to 17, each
            // mapped to its own TIP code (16 becomes 'P5'). Cheque and note IDs are sent instead
            // of bank details, and there is no linked-invoice join.
            sqlcode = sqlcode + "i.ID,i.CHID,coalesce(i.DURUM,0)as DURUM,coalesce(i.KAYITEVRAKID,0) as EVRAKID,";
            sqlcode = sqlcode + "case ";
            sqlcode = sqlcode + "when i.ISLEMTIPI=14 then 'NA' ";
            sqlcode = sqlcode + "when i.ISLEMTIPI=15 then 'N8' ";
            sqlcode = sqlcode + "when i.ISLEMTIPI=16 then 'P5' ";
            sqlcode = sqlcode + "when i.ISLEMTIPI=17 then 'P4' ";
            sqlcode = sqlcode + "end as TIP,i.EVRAKNO,i.TUTAR,i.TARIH,i.VADETARIH,coalesce(i.CEKID,0)as CEKID,coalesce(i.SENETID,0)as SENETID,";
            sqlcode = sqlcode + "i.ACIKLAMA,coalesce(i.POSID,0)as POSID,i.HAROZELKOD, ";
            sqlcode = sqlcode + "coalesce(z.ID,0) as ZID,coalesce(z.KAYITZIYARETID,0) as ZIYARETID ";
            sqlcode = sqlcode + "from islem i LEFT JOIN ziyaret z on (i.ZIYARETID = z.ID) ";
            sqlcode = sqlcode + "where ((i.ISLEMTIPI=14)or (i.ISLEMTIPI=15) or (i.ISLEMTIPI=16) or (i.ISLEMTIPI=17))  ";
            sqlcode = sqlcode + "and coalesce(i.DURUM,0)<>3 ";
            //--------------------------------------------------
            DataTable dt = new DataTable();
            try
            {
                dt = db_query(sqlcode);
            }
            catch
            {
                ERRORMESSAGE = "Sql Sorgu Hatası:" + sql_error_msg;
                dt.Dispose();
                ADDSTATUS("TAMAMLANAMADI!");
                return -1;
            }
            //--------------------------------------------------
            if (dt.Rows.Count == 0)
            {
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                return 0;
            }
            //--------------------------------------------------
            int toplam_islemsayisi = 0;
            int gonderilen = 0;
            int i;
            String xml;
            //--------------------------------------------------

            DateTime TARIH;
            DateTime VADETARIH;
            int ID;
            int CHID;
            int EVRAKID;
            int DURUM;
            int POSID;
            int ZIYARETID;
            int CEKID;
            int SENETID;
            String TIP;
            String EVRAKNO;
            String HAROZELKOD;
            String TUTAR;
            String ACIKLAMA;

            for (i = 0; i < dt.Rows.Count; i++)
            {
                UPDATESTATUS("Evrak Tahsilatları Aktarılıyor..(" + (i + 1).ToString() + "/" + dt.Rows.Count + ")");

                xml = "";
                TARIH = Convert.ToDateTime(dt.Rows[i]["TARIH"]);
                VADETARIH = Convert.ToDateTime(dt.Rows[i]["VADETARIH"]);
                ID = Convert.ToInt32(dt.Rows[i]["ID"]);
                CHID = Convert.ToInt32(dt.Rows[i]["CHID"]);
                EVRAKID = Convert.ToInt32(dt.Rows[i]["EVRAKID"]);
                DURUM = Convert.ToInt32(dt.Rows[i]["DURUM"]);
                POSID = Convert.ToInt32(dt.Rows[i]["POSID"]);
                ZIYARETID = Convert.ToInt32(dt.Rows[i]["ZIYARETID"]);
                CEKID = Convert.ToInt32(dt.Rows[i]["CEKID"]);
                SENETID = Convert.ToInt32(dt.Rows[i]["SENETID"]);
                TIP = dt.Rows[i]["TIP"].ToString();
                EVRAKNO = dt.Rows[i]["EVRAKNO"].ToString();
                HAROZELKOD = dt.Rows[i]["HAROZELKOD"].ToString();
                TUTAR = dt.Rows[i]["TUTAR"].ToString();
                ACIKLAMA = dt.Rows[i]["ACIKLAMA"].ToString();

                // An empty description is replaced by a fixed text. A null ACIKLAMA qualifies too,
                // because DBNull.ToString() returns an empty string.
                if (ACIKLAMA == "")
                    ACIKLAMA = "Terminal Tahsilat Hareketi";

                xml = xml + "\t<EVRAKTAHSILAT>";
                xml = xml + "\t<EVRAKID>" + EVRAKID.ToString() + "</EVRAKID>\n";
                xml = xml + "\t<DURUM>" + DURUM.ToString() + "</DURUM>\n";
                xml = xml + "\t<TIP>" + TIP + "</TIP>\n";
                xml = xml + "\t<CHID>" + CHID.ToString() + "</CHID>\n";
                xml = xml + "\t<POSID>" + POSID.ToString() + "</POSID>\n";
                xml = xml + "\t<TUTAR>" + TUTAR.ToString() + "</TUTAR>\n";
                xml = xml + "\t<TARIH>" + TARIH.ToString("MM.dd.yyyy") + "</TARIH>\n";
                xml = xml + "\t<VADETARIH>" + VADETARIH.ToString("MM.dd.yyyy") + "</VADETARIH>\n";
                xml = xml + "\t<EVRAKNO>" + EVRAKNO + "</EVRAKNO>\n";
                xml = xml + "\t<ACIKLAMA>" + System.Security.SecurityElement.Escape(ACIKLAMA) + "</ACIKLAMA>\n";
                xml = xml + "\t<HAROZELKOD>" + HAROZELKOD + "</HAROZELKOD>\n";
                xml = xml + "\t<ZIYARETID>" + ZIYARETID.ToString() + "</ZIYARETID>\n";
                xml = xml + "\t<CEKID>" + CEKID.ToString() + "</CEKID>\n";
                xml = xml + "\t<SENETID>" + SENETID.ToString() + "</SENETID>\n";


                xml = xml + "</EVRAKTAHSILAT>\n";
                //--------------------------------------------------
                ServicePointManager.DefaultConnectionLimit = 100;
                ws_connection();
                //--------------------------------------------------
                DataTable dtLog = new DataTable();
                tTABLERESULT sonuc;
                try
                {
                    sonuc = webService.sp_evraktahsilatkaydet(wsfirmakod, wskullanici, wspass, wsuid, versiyon, xml);

                }
                catch (System.Net.WebException)
                {
                    //--------------------------------------
                    toplam_islemsayisi = -2;
                    ERRORMESSAGE = "Bağlantı Hatası !";
                    break;
                }
                //--------------------------------------
                wserror = sonuc.ERROR;
                wserror_msg = sonuc.ERRORMSG;
                //--------------------------------------
                if (wserror == true)
                {
                    //--------------------------------------
                    toplam_islemsayisi = -3;
                    ERRORMESSAGE = "Sunucu Üzerinde Hata Oluştu HATA:" + wserror_msg;
                    break;
                    //--------------------------------------
                }
                //--------------------------------------
                dtLog = sonuc.DT;

                int sonuckayitno = Convert.ToInt32(dtLog.Rows[0]["SONUC"]);
                if (sonuckayitno > 0)
                {
                    db_execute("update islem set KAYITEVRAKID=" + sonuckayitno + ",DURUM = 3 where ID=" + ID);
                }
                // As with collections, a row whose local DURUM was 2 is deleted after the call,
                // whatever SONUC was.
                if (DURUM == 2)
                {
                    db_execute("delete from islem where ID= " + ID);
                }
                //--------------------------------------
                dtLog.Dispose();
                //--------------------------------------
                if (sonuckayitno > 0)
                {
                    gonderilen++;
                }
                //--------------------------------------
            }
            //--------------------------------------------------
            if (toplam_islemsayisi == 0)
            {
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                return gonderilen;
            }
            else
            {
                dt.Dispose();
                ADDSTATUS("TAMAMLANAMADI!");
                return toplam_islemsayisi;
            }

        }
        //------------------------------------------------
        private static int db_sipariskaydet()
        {
            //--------------------------------------------------
            INSERTSTATUS("Siparişler Aktarılıyor..");
            //--------------------------------------------------
            String sqlcode = " select ";
            // Reads every order line joined with its header (ISLEMTIPI 8 or 9, sent as TIP 2 or
            // 1), ordered by header ID so the lines of one order sit in consecutive rows. Each
            // order is sent as one SIPARIS document with a BASLIK header and its KALEMLER lines.
            // The comma join to stokhareket is an inner join, so an order with no lines is never
            // selected. Return codes match the other uploads.
            sqlcode = sqlcode + " s.FATURAID,i.CHID,i.EVRAKNO,case when i.ISLEMTIPI=8 then 2 when i.ISLEMTIPI=9 then 1 end as TIP,";
            sqlcode = sqlcode + " i.ISKONTO1,i.ISKONTO2,coalesce(i.DURUM,0)as DURUM,coalesce(i.KAYITEVRAKID,0) as EVRAKID,";
            sqlcode = sqlcode + " i.KDVDAHIL,i.TARIH,i.TESLIMTARIH,coalesce(i.SIPODEMESEKLI,0)as ODEMESEKLI,i.HAROZELKOD,i.FATURAOZELKOD,coalesce(i.ACIKLAMA,'')as ACIKLAMA,";
            sqlcode = sqlcode + " coalesce(i.DEPOID,0)as DEPOID,coalesce(z.KAYITZIYARETID,0) as ZIYARETID,coalesce(i.SIPODEMEGUN,0)as ODEMEGUN,";
            sqlcode = sqlcode + " s.STOKID,s.MIKTAR,s.BIRIM,s.FIYAT,s.MIKTAR2,s.BIRIM2,s.FIYAT2,s.KDVYUZDE,s.ISKONTO1 as KI1,s.ISKONTO2 as KI2,s.ISKONTO3 as KI3,";
            sqlcode = sqlcode + " coalesce(s.KOLIKASA,0) as AMBALAJMIKTAR,s.AMBALAJBIRIM ";
            sqlcode = sqlcode + " from islem i LEFT JOIN ziyaret z on (z.ID=i.ZIYARETID),stokhareket s ";
            sqlcode = sqlcode + " where s.FATURAID = i.ID and ((i.ISLEMTIPI=8)or(i.ISLEMTIPI=9)) ";
            sqlcode = sqlcode + " and coalesce(i.DURUM,0)<> 3 ";
            sqlcode = sqlcode + " order by i.ID ";
            //--------------------------------------------------
            DataTable dt = new DataTable();
            try
            {
                dt = db_query(sqlcode);
            }
            catch
            {
                ERRORMESSAGE = "Sql Sorgu Hatası:" + sql_error_msg;
                dt.Dispose();
                ADDSTATUS("TAMAMLANAMADI!");
                return -1;
            }
            //--------------------------------------------------
            if (dt.Rows.Count == 0)
            {
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                return 0;
            }
            //--------------------------------------------------
            int toplam_islemsayisi = 0;
            int gonderilen = 0;
            int i;
            int j;
            String xml;
            //--------------------------------------------------
            int FATURAID;
            int ONCEFATURAID;

            int DURUM;
            int EVRAKID;
            int CHID;
            int TIP;
            int KDVDAHIL;
            int ODEMESEKLI;
            int ODEMEGUN;
            int DEPOID;
            int ZIYARETID;
            decimal ISKONTO1;
            decimal ISKONTO2;
            DateTime TARIH;
            DateTime TESLIMTARIH;
            String EVRAKNO;
            String FATURAOZELKOD;
            String HAROZELKOD;
            String ACIKLAMA;
            DataRow[] satirlar;
            int STOKID;
            decimal MIKTAR;
            String BIRIM;
            decimal FIYAT;
            decimal MIKTAR2;
            String BIRIM2;
            decimal FIYAT2;
            decimal KI1;
            decimal KI2;
            decimal KI3;
            decimal KDVYUZDE;
            decimal AMBALAJMIKTAR;
            String AMBALAJBIRIM;


            for (i = 0; i < dt.Rows.Count; i++)
            {
                // The counter runs over joined rows, so an order with three lines moves it three
                // times but is sent only once.
                UPDATESTATUS("Siparişler Aktarılıyor..(" + (i + 1).ToString() + "/" + dt.Rows.Count + ")");

                // Finds the first row of each order by comparing FATURAID with the previous row.
                // For i = 0, Rows[-1] throws and the catch turns it into 0, so the first row
                // always starts an order. Rows with FATURAID 7, 7, 9 send order 7 at i = 0, skip i
                // = 1 and send order 9 at i = 2.
                ONCEFATURAID = 0;
                try
                {
                    ONCEFATURAID = Convert.ToInt32(dt.Rows[i - 1]["FATURAID"]);
                }
                catch
                {
                    ONCEFATURAID = 0;
                }
                FATURAID = Convert.ToInt32(dt.Rows[i]["FATURAID"]);
                // A previous ID of 0 means "no previous row", so only a non-zero match marks a
                // continuation line.
                if ((ONCEFATURAID != 0) && (ONCEFATURAID == FATURAID))
                {
                    //fatura bir önceki fatura
                }
                else
                {
                    xml = "";
                    // Every joined row repeats its header's values, so the header fields are read
                    // from the order's first row.
                    DURUM = Convert.ToInt32(dt.Rows[i]["DURUM"]);
                    EVRAKID = Convert.ToInt32(dt.Rows[i]["EVRAKID"]);
                    CHID = Convert.ToInt32(dt.Rows[i]["CHID"]);
                    TIP = Convert.ToInt32(dt.Rows[i]["TIP"]);
                    KDVDAHIL = Convert.ToInt32(dt.Rows[i]["KDVDAHIL"]);
                    ODEMESEKLI = Convert.ToInt32(dt.Rows[i]["ODEMESEKLI"]);
                    ODEMEGUN = Convert.ToInt32(dt.Rows[i]["ODEMEGUN"]);
                    DEPOID = Convert.ToInt32(dt.Rows[i]["DEPOID"]);
                    ZIYARETID = Convert.ToInt32(dt.Rows[i]["ZIYARETID"]);
                    // Header discounts are not coalesced in the query; Convert.ToDecimal throws
                    // InvalidCastException on DBNull, so they must be present.
                    ISKONTO1 = Convert.ToDecimal(dt.Rows[i]["ISKONTO1"]);
                    ISKONTO2 = Convert.ToDecimal(dt.Rows[i]["ISKONTO2"]);

                    TARIH = Convert.ToDateTime(dt.Rows[i]["TARIH"]);
                    TESLIMTARIH = Convert.ToDateTime(dt.Rows[i]["TESLIMTARIH"]);

                    EVRAKNO = dt.Rows[i]["EVRAKNO"].ToString();
                    FATURAOZELKOD = dt.Rows[i]["FATURAOZELKOD"].ToString();
                    HAROZELKOD = dt.Rows[i]["HAROZELKOD"].ToString();
                    ACIKLAMA = dt.Rows[i]["ACIKLAMA"].ToString();

                    // The header discounts ISKONTO1 and ISKONTO2 go out as CISK1 and CISK2, and
                    // NOT is always sent empty.
                    xml = xml + "\t<SIPARIS>";
                    xml = xml + "\t<BASLIK>\n";
                    xml = xml + "\t<DURUM>" + DURUM.ToString() + "</DURUM>\n";
                    xml = xml + "\t<EVRAKID>" + EVRAKID.ToString() + "</EVRAKID>\n";
                    xml = xml + "\t<TIP>" + TIP.ToString() + "</TIP>\n";
                    xml = xml + "\t<CHID>" + CHID.ToString() + "</CHID>\n";
                    xml = xml + "\t<DEPOID>" + DEPOID.ToString() + "</DEPOID>\n";
                    xml = xml + "\t<ZIYARETID>" + ZIYARETID.ToString() + "</ZIYARETID>\n";
                    xml = xml + "\t<ODEMESEKLI>" + ODEMESEKLI.ToString() + "</ODEMESEKLI>\n";
                    xml = xml + "\t<ODEMEGUN>" + ODEMEGUN.ToString() + "</ODEMEGUN>\n";
                    xml = xml + "\t<KDVDAHIL>" + KDVDAHIL.ToString() + "</KDVDAHIL>\n";
                    xml = xml + "\t<CISK1>" + ISKONTO1.ToString() + "</CISK1>\n";
                    xml = xml + "\t<CISK2>" + ISKONTO2.ToString() + "</CISK2>\n";
                    xml = xml + "\t<TARIH>" + TARIH.ToString("MM.dd.yyyy") + "</TARIH>\n";
                    xml = xml + "\t<TESLIMTARIH>" + TESLIMTARIH.ToString("MM.dd.yyyy") + "</TESLIMTARIH>\n";
                    xml = xml + "\t<NOT></NOT>\n";
                    xml = xml + "\t<ACIKLAMA>" + System.Security.SecurityElement.Escape(ACIKLAMA) + "</ACIKLAMA>\n";
                    xml = xml + "\t<EVRAKNO>" + EVRAKNO + "</EVRAKNO>\n";
                    xml = xml + "\t<FATURAOZELKOD>" + FATURAOZELKOD + "</FATURAOZELKOD>\n";
                    xml = xml + "\t<HAROZELKOD>" + HAROZELKOD + "</HAROZELKOD>\n";

                    xml = xml + "</BASLIK>\n";

                    // All lines of the order are collected from the whole table with Select, not
                    // just from the following rows; the sort is needed only so each order is sent
                    // once.
                    satirlar = dt.Select("FATURAID=" + FATURAID);

                    xml = xml + "\t<KALEMLER>\n";
                    for (j = 0; j < satirlar.Length; j++)
                    {
                        STOKID = Convert.ToInt32(satirlar[j]["STOKID"]);
                        MIKTAR = Convert.ToDecimal(satirlar[j]["MIKTAR"]);
                        BIRIM = satirlar[j]["BIRIM"].ToString();
                        FIYAT = Convert.ToDecimal(satirlar[j]["FIYAT"]);
                        MIKTAR2 = Convert.ToDecimal(satirlar[j]["MIKTAR2"]);
                        BIRIM2 = satirlar[j]["BIRIM2"].ToString();
                        FIYAT2 = Convert.ToDecimal(satirlar[j]["FIYAT2"]);
                        KI1 = Convert.ToDecimal(satirlar[j]["KI1"]);
                        KI2 = Convert.ToDecimal(satirlar[j]["KI2"]);
                        KI3 = Convert.ToDecimal(satirlar[j]["KI3"]);
                        KDVYUZDE = Convert.ToDecimal(satirlar[j]["KDVYUZDE"]);
                        AMBALAJMIKTAR = Convert.ToDecimal(satirlar[j]["AMBALAJMIKTAR"]);
                        AMBALAJBIRIM = satirlar[j]["AMBALAJBIRIM"].ToString();


                        xml = xml + "\t<KALEM>\n";
                        // Order lines carry the stock ID in an ID element and the line discounts
                        // in ISK1 to ISK3, while invoice lines use STOKID and KISK1 to KISK3, so
                        // the two builders are not interchangeable.
                        xml = xml + "\t<ID>" + STOKID.ToString() + "</ID>\n";
                        xml = xml + "\t<MIKTAR>" + MIKTAR.ToString() + "</MIKTAR>\n";
                        xml = xml + "\t<BIRIM>" + BIRIM + "</BIRIM>\n";
                        xml = xml + "\t<FIYAT>" + FIYAT.ToString() + "</FIYAT>\n";
                        xml = xml + "\t<MIKTAR2>" + MIKTAR2.ToString() + "</MIKTAR2>\n";
                        xml = xml + "\t<BIRIM2>" + BIRIM2 + "</BIRIM2>\n";
                        xml = xml + "\t<FIYAT2>" + FIYAT2.ToString() + "</FIYAT2>\n";
                        xml = xml + "\t<ISK1>" + KI1.ToString() + "</ISK1>\n";
                        xml = xml + "\t<ISK2>" + KI2.ToString() + "</ISK2>\n";
                        xml = xml + "\t<ISK3>" + KI3.ToString() + "</ISK3>\n";
                        xml = xml + "\t<KDVORAN>" + KDVYUZDE.ToString() + "</KDVORAN>\n";
                        xml = xml + "\t<MIKTARAMBALAJ>" + AMBALAJMIKTAR.ToString() + "</MIKTARAMBALAJ>\n";
                        xml = xml + "\t<BIRIMAMBALAJ>" + AMBALAJBIRIM + "</BIRIMAMBALAJ>\n";

                        xml = xml + "\t</KALEM>\n";
                    }
                    xml = xml + "\t</KALEMLER>\n";
                    xml = xml + "</SIPARIS>";
                    //--------------------------------------------------
                    ServicePointManager.DefaultConnectionLimit = 100;
                    ws_connection();
                    //--------------------------------------------------
                    DataTable dtLog = new DataTable();
                    tTABLERESULT sonuc;
                    try
                    {
                        sonuc = webService.sp_sipariskaydet(wsfirmakod, wskullanici, wspass, wsuid, versiyon, xml);

                    }
                    catch (System.Net.WebException)
                    {
                        //--------------------------------------
                        toplam_islemsayisi = -2;
                        ERRORMESSAGE = "Bağlantı Hatası !";
                        // This break leaves the outer row loop, because the line loop has already
                        // finished by this point.
                        break;
                    }
                    //--------------------------------------
                    wserror = sonuc.ERROR;
                    wserror_msg = sonuc.ERRORMSG;
                    //--------------------------------------
                    if (wserror == true)
                    {
                        //--------------------------------------
                        toplam_islemsayisi = -3;
                        ERRORMESSAGE = "Sunucu Üzerinde Hata Oluştu HATA:" + wserror_msg;
                        break;
                        //--------------------------------------
                    }
                    //--------------------------------------
                    dtLog = sonuc.DT;

                    // A positive SONUC marks the header as sent (KAYITEVRAKID and DURUM 3). The
                    // lines are not updated, but the header's new DURUM keeps them out of the next
                    // join.
                    int sonuckayitno = Convert.ToInt32(dtLog.Rows[0]["SONUC"]);
                    if (sonuckayitno > 0)
                    {
                        db_execute("update islem set KAYITEVRAKID=" + sonuckayitno + " , DURUM = 3 where ID=" + FATURAID);
                    }
                    dtLog.Dispose();
                    // A local DURUM of 2 removes the header and all its stokhareket lines after
                    // the call, whatever the server answered.
                    if (DURUM == 2)
                    {
                        db_execute("delete from islem where ID= " + FATURAID);
                        db_execute("delete from stokhareket where FATURAID= " + FATURAID);
                    }
                    //--------------------------------------
                    if (sonuckayitno > 0)
                    {
                        gonderilen++;
                    }
                }
            }
            //--------------------------------------------------
            if (toplam_islemsayisi == 0)
            {
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                return gonderilen;
            }
            else
            {
                dt.Dispose();
                ADDSTATUS("TAMAMLANAMADI!");
                return toplam_islemsayisi;
            }

        }
        //------------------------------------------------
        private static int db_faturakaydet()
        {
            //--------------------------------------------------
            INSERTSTATUS("Faturalar Aktarılıyor..");
            //--------------------------------------------------
            String sqlcode = " select ";
            // Same grouping and sending as db_sipariskaydet, here for invoice types 4 to 7, 10 to
            // 13 and 18, each mapped to a two-character TIP (4 becomes 'F2', 18 becomes 'FB'),
            // with extra header and line fields.
            sqlcode = sqlcode + " s.FATURAID,i.CHID,i.EVRAKNO,";
            sqlcode = sqlcode + " case ";
            sqlcode = sqlcode + " when i.ISLEMTIPI=4 then 'F2' ";
            sqlcode = sqlcode + " when i.ISLEMTIPI=5 then 'I2' ";
            sqlcode = sqlcode + " when i.ISLEMTIPI=6 then 'F1' ";
            sqlcode = sqlcode + " when i.ISLEMTIPI=7 then 'I1' ";
            sqlcode = sqlcode + " when i.ISLEMTIPI=10 then 'F4' ";
            sqlcode = sqlcode + " when i.ISLEMTIPI=11 then 'I4' ";
            sqlcode = sqlcode + " when i.ISLEMTIPI=12 then 'F3' ";
            sqlcode = sqlcode + " when i.ISLEMTIPI=13 then 'I3' ";
            sqlcode = sqlcode + " when i.ISLEMTIPI=18 then 'FB' end as TIP,";
            sqlcode = sqlcode + " i.ISKONTO1,i.ISKONTO2,coalesce(i.DURUM,0)as DURUM,coalesce(i.KAYITEVRAKID,0) as EVRAKID,";
            // SAAT comes back as hh:mi:ss text via style 108, and a missing header due date falls
            // back to the invoice's own TARIH.
            sqlcode = sqlcode + " i.KDVDAHIL,i.TARIH,convert(nvarchar(8),i.SAAT,108) as SAAT,coalesce(i.VADETARIH,i.TARIH)as VADETARIH,i.HAROZELKOD,i.FATURAOZELKOD,i.YUKLEMEIRSALIYENO,i.FATURASIPARISNO,coalesce(i.ACIKLAMA,'') as ACIKLAMA,";
            sqlcode = sqlcode + " coalesce(i.DEPOID,0)as DEPOID,coalesce(z.KAYITZIYARETID,0) as ZIYARETID,";
            sqlcode = sqlcode + " s.STOKID,s.MIKTAR,s.BIRIM,s.FIYAT,s.MIKTAR2,s.BIRIM2,s.FIYAT2,s.KDVYUZDE,s.ISKONTO1 as KI1,s.ISKONTO2 as KI2,s.ISKONTO3 as KI3,";
            // Each line's due date falls back to the line's own TARIH, and a missing return reason
            // or lot number becomes an empty string.
            sqlcode = sqlcode + " coalesce(s.KOLIKASA,0) as AMBALAJMIKTAR,s.AMBALAJBIRIM,coalesce(s.VADETARIH,s.TARIH)as SVADETARIH,";
            sqlcode = sqlcode + " coalesce(s.IADENEDENKOD,'')as IADENEDENKOD,coalesce(s.PARTINO,'')as PARTINO ";
            sqlcode = sqlcode + " from islem i LEFT JOIN ziyaret z on (z.ID=i.ZIYARETID),stokhareket s ";
            sqlcode = sqlcode + " where s.FATURAID = i.ID ";
            sqlcode = sqlcode + "and ( ";
            sqlcode = sqlcode + "(i.ISLEMTIPI=4) or (i.ISLEMTIPI=5) or ";
            sqlcode = sqlcode + "(i.ISLEMTIPI=6) or (i.ISLEMTIPI=7) or ";
            sqlcode = sqlcode + "(i.ISLEMTIPI=10) or (i.ISLEMTIPI=11) or ";
            sqlcode = sqlcode + "(i.ISLEMTIPI=12) or (i.ISLEMTIPI=13) or ";
            sqlcode = sqlcode + "(i.ISLEMTIPI=18))";
            sqlcode = sqlcode + " and coalesce(i.DURUM,0)<> 3 ";
            sqlcode = sqlcode + " order by i.ID ";
            //--------------------------------------------------
            DataTable dt = new DataTable();
            try
            {
                dt = db_query(sqlcode);
            }
            catch
            {
                ERRORMESSAGE = "Sql Sorgu Hatası:" + sql_error_msg;
                dt.Dispose();
                ADDSTATUS("TAMAMLANAMADI!");
                return -1;
            }
            //--------------------------------------------------
            if (dt.Rows.Count == 0)
            {
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                return 0;
            }
            //--------------------------------------------------
            int toplam_islemsayisi = 0;
            int gonderilen = 0;
            int i;
            int j;
            String xml;
            //--------------------------------------------------
            int FATURAID;
            int ONCEFATURAID;

            int DURUM;
            int EVRAKID;
            int CHID;
            String TIP;
            int KDVDAHIL;
            int DEPOID;
            int ZIYARETID;
            decimal ISKONTO1;
            decimal ISKONTO2;
            DateTime TARIH;
            string SAAT;
            DateTime VADETARIH;
            String EVRAKNO;
            String FATURAOZELKOD;
            String YUKLEMEIRSALIYENO;
            String FATURASIPARISNO;
            String HAROZELKOD;
            String ACIKLAMA;
            DataRow[] satirlar;
            int STOKID;
            decimal MIKTAR;
            String BIRIM;
            decimal FIYAT;
            decimal MIKTAR2;
            String BIRIM2;
            decimal FIYAT2;
            decimal KI1;
            decimal KI2;
            decimal KI3;
            decimal KDVYUZDE;
            decimal AMBALAJMIKTAR;
            String AMBALAJBIRIM;
            DateTime SVADETARIH;
            String IADENEDENKOD;
            String PARTINO;

            for (i = 0; i < dt.Rows.Count; i++)
            {
                UPDATESTATUS("Faturalar Aktarılıyor..(" + (i + 1).ToString() + "/" + dt.Rows.Count + ")");

                ONCEFATURAID = 0;
                try
                {
                    // As in the order upload, Rows[-1] throws on the first row and the catch makes
                    // it 0, so row 0 always opens a new invoice.
                    ONCEFATURAID = Convert.ToInt32(dt.Rows[i - 1]["FATURAID"]);
                }
                catch
                {
                    ONCEFATURAID = 0;
                }
                FATURAID = Convert.ToInt32(dt.Rows[i]["FATURAID"]);
                if ((ONCEFATURAID != 0) && (ONCEFATURAID == FATURAID))
                {
                    //fatura bir önceki fatura
                }
                else
                {
                    xml = "";
                    DURUM = Convert.ToInt32(dt.Rows[i]["DURUM"]);
                    EVRAKID = Convert.ToInt32(dt.Rows[i]["EVRAKID"]);
                    CHID = Convert.ToInt32(dt.Rows[i]["CHID"]);
                    TIP = dt.Rows[i]["TIP"].ToString();
                    KDVDAHIL = Convert.ToInt32(dt.Rows[i]["KDVDAHIL"]);
                    DEPOID = Convert.ToInt32(dt.Rows[i]["DEPOID"]);
                    ZIYARETID = Convert.ToInt32(dt.Rows[i]["ZIYARETID"]);
                    ISKONTO1 = Convert.ToDecimal(dt.Rows[i]["ISKONTO1"]);
                    ISKONTO2 = Convert.ToDecimal(dt.Rows[i]["ISKONTO2"]);
                    TARIH = Convert.ToDateTime(dt.Rows[i]["TARIH"]);
                    VADETARIH = Convert.ToDateTime(dt.Rows[i]["VADETARIH"]);

                    EVRAKNO = dt.Rows[i]["EVRAKNO"].ToString();
                    // SAAT is already text from the query and is sent unchanged.
                    SAAT = dt.Rows[i]["SAAT"].ToString();
                    FATURAOZELKOD = dt.Rows[i]["FATURAOZELKOD"].ToString();
                    HAROZELKOD = dt.Rows[i]["HAROZELKOD"].ToString();
                    // FATURASIPARISNO and YUKLEMEIRSALIYENO are copied as stored; a DBNull value
                    // becomes an empty element.
                    FATURASIPARISNO = dt.Rows[i]["FATURASIPARISNO"].ToString();
                    YUKLEMEIRSALIYENO = dt.Rows[i]["YUKLEMEIRSALIYENO"].ToString();
                    ACIKLAMA = dt.Rows[i]["ACIKLAMA"].ToString();


                    xml = xml + "\t<FATURA>";
                    xml = xml + "\t<BASLIK>\n";
                    xml = xml + "\t<DURUM>" + DURUM.ToString() + "</DURUM>\n";
                    xml = xml + "\t<EVRAKID>" + EVRAKID.ToString() + "</EVRAKID>\n";
                    xml = xml + "\t<TIP>" + TIP.ToString() + "</TIP>\n";
                    xml = xml + "\t<CHID>" + CHID.ToString() + "</CHID>\n";
                    xml = xml + "\t<DEPOID>" + DEPOID.ToString() + "</DEPOID>\n";
                    xml = xml + "\t<ZIYARETID>" + ZIYARETID.ToString() + "</ZIYARETID>\n";
                    xml = xml + "\t<KDVDAHIL>" + KDVDAHIL.ToString() + "</KDVDAHIL>\n";
                    xml = xml + "\t<CISK1>" + ISKONTO1.ToString() + "</CISK1>\n";
                    xml = xml + "\t<CISK2>" + ISKONTO2.ToString() + "</CISK2>\n";
                    xml = xml + "\t<TARIH>" + TARIH.ToString("MM.dd.yyyy") + "</TARIH>\n";
                    xml = xml + "\t<SAAT>" + SAAT + "</SAAT>\n";
                    xml = xml + "\t<VADETARIH>" + VADETARIH.ToString("MM.dd.yyyy") + "</VADETARIH>\n";
                    xml = xml + "\t<ACIKLAMA>" + System.Security.SecurityElement.Escape(ACIKLAMA) + "</ACIKLAMA>\n";
                    xml = xml + "\t<EVRAKNO>" + EVRAKNO + "</EVRAKNO>\n";
                    xml = xml + "\t<FATURAOZELKOD>" + FATURAOZELKOD + "</FATURAOZELKOD>\n";
                    xml = xml + "\t<HAROZELKOD>" + HAROZELKOD + "</HAROZELKOD>\n";
                    xml = xml + "\t<YUKLEMEIRSALIYENO>" + YUKLEMEIRSALIYENO + "</YUKLEMEIRSALIYENO>\n";
                    xml = xml + "\t<FATURASIPARISNO>" + FATURASIPARISNO + "</FATURASIPARISNO>\n";

                    xml = xml + "</BASLIK>\n";

                    // Collects every line of this invoice from the whole result, as in the order
                    // upload.
                    satirlar = dt.Select("FATURAID=" + FATURAID);

                    xml = xml + "\t<KALEMLER>\n";
                    for (j = 0; j < satirlar.Length; j++)
                    {
                        STOKID = Convert.ToInt32(satirlar[j]["STOKID"]);
                        MIKTAR = Convert.ToDecimal(satirlar[j]["MIKTAR"]);
                        BIRIM = satirlar[j]["BIRIM"].ToString();
                        FIYAT = Convert.ToDecimal(satirlar[j]["FIYAT"]);
                        MIKTAR2 = Convert.ToDecimal(satirlar[j]["MIKTAR2"]);
                        BIRIM2 = satirlar[j]["BIRIM2"].ToString();
                        FIYAT2 = Convert.ToDecimal(satirlar[j]["FIYAT2"]);
                        KI1 = Convert.ToDecimal(satirlar[j]["KI1"]);
                        KI2 = Convert.ToDecimal(satirlar[j]["KI2"]);
                        KI3 = Convert.ToDecimal(satirlar[j]["KI3"]);
                        KDVYUZDE = Convert.ToDecimal(satirlar[j]["KDVYUZDE"]);
                        AMBALAJMIKTAR = Convert.ToDecimal(satirlar[j]["AMBALAJMIKTAR"]);
                        AMBALAJBIRIM = satirlar[j]["AMBALAJBIRIM"].ToString();
                        SVADETARIH = Convert.ToDateTime(satirlar[j]["SVADETARIH"]);
                        IADENEDENKOD = satirlar[j]["IADENEDENKOD"].ToString();
                        PARTINO = satirlar[j]["PARTINO"].ToString();

                        xml = xml + "\t<KALEM>\n";
                        // Invoice lines use STOKID, KISK1 to KISK3 and KDVYUZDE, and add their own
                        // due date, return reason and lot number.
                        xml = xml + "\t<STOKID>" + STOKID.ToString() + "</STOKID>\n";
                        xml = xml + "\t<MIKTAR>" + MIKTAR.ToString() + "</MIKTAR>\n";
                        xml = xml + "\t<BIRIM>" + BIRIM + "</BIRIM>\n";
                        xml = xml + "\t<FIYAT>" + FIYAT.ToString() + "</FIYAT>\n";
                        xml = xml + "\t<MIKTAR2>" + MIKTAR2.ToString() + "</MIKTAR2>\n";
                        xml = xml + "\t<BIRIM2>" + BIRIM2 + "</BIRIM2>\n";
                        xml = xml + "\t<FIYAT2>" + FIYAT2.ToString() + "</FIYAT2>\n";
                        xml = xml + "\t<KISK1>" + KI1.ToString() + "</KISK1>\n";
                        xml = xml + "\t<KISK2>" + KI2.ToString() + "</KISK2>\n";
                        xml = xml + "\t<KISK3>" + KI3.ToString() + "</KISK3>\n";
                        xml = xml + "\t<KDVYUZDE>" + KDVYUZDE.ToString() + "</KDVYUZDE>\n";
                        xml = xml + "\t<MIKTARAMBALAJ>" + AMBALAJMIKTAR.ToString() + "</MIKTARAMBALAJ>\n";
                        xml = xml + "\t<BIRIMAMBALAJ>" + AMBALAJBIRIM + "</BIRIMAMBALAJ>\n";
                        xml = xml + "\t<VADETARIH>" + SVADETARIH.ToString("MM.dd.yyyy") + "</VADETARIH>\n";
                        xml = xml + "\t<IADENEDENKOD>" + IADENEDENKOD + "</IADENEDENKOD>\n";
                        xml = xml + "\t<PARTINO>" + PARTINO + "</PARTINO>\n";

                        xml = xml + "\t</KALEM>\n";
                    }
                    xml = xml + "\t</KALEMLER>\n";
                    xml = xml + "</FATURA>";
                    //--------------------------------------------------
                    ServicePointManager.DefaultConnectionLimit = 100;
                    ws_connection();
                    //--------------------------------------------------
                    DataTable dtLog = new DataTable();
                    tTABLERESULT sonuc;
                    try
                    {
                        sonuc = webService.sp_faturakaydet(wsfirmakod, wskullanici, wspass, wsuid, versiyon, xml);

                    }
                    catch (System.Net.WebException)
                    {
                        //--------------------------------------
                        toplam_islemsayisi = -2;
                        ERRORMESSAGE = "Bağlantı Hatası !";
                        break;
                    }
                    //--------------------------------------
                    wserror = sonuc.ERROR;
                    wserror_msg = sonuc.ERRORMSG;
                    //--------------------------------------
                    if (wserror == true)
                    {
                        //--------------------------------------
                        toplam_islemsayisi = -3;
                        ERRORMESSAGE = "Sunucu Üzerinde Hata Oluştu HATA:" + wserror_msg;
                        break;
                        //--------------------------------------
                    }
                    //--------------------------------------
                    dtLog = sonuc.DT;

                    // The server ID is kept in KAYITEVRAKID with DURUM 3; db_tahsilatkaydet later
                    // reads it through BAGLIFATURAID, which is why invoices are sent before
                    // collections.
                    int sonuckayitno = Convert.ToInt32(dtLog.Rows[0]["SONUC"]);
                    if (sonuckayitno > 0)
                    {
                        db_execute("update islem set KAYITEVRAKID=" + sonuckayitno + " , DURUM = 3 where ID=" + FATURAID);
                    }
                    dtLog.Dispose();
                    // Invoices whose local DURUM was 2 are removed together with their lines after
                    // the call.
                    if (DURUM == 2)
                    {
                        db_execute("delete from islem where ID= " + FATURAID);
                        db_execute("delete from stokhareket where FATURAID= " + FATURAID);
                    }
                    //--------------------------------------
                    if (sonuckayitno > 0)
                    {
                        gonderilen++;
                    }
                }
            }
            //--------------------------------------------------
            if (toplam_islemsayisi == 0)
            {
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                return gonderilen;
            }
            else
            {
                dt.Dispose();
                ADDSTATUS("TAMAMLANAMADI!");
                return toplam_islemsayisi;
            }

        }
        //------------------------------------------------
        public static bool db_caribakiyeguncelle()
        {
            //--------------------------------------------------
            ServicePointManager.DefaultConnectionLimit = 100;
            // Downloads customer balances and writes them into chtanim, using the credentials
            // already in the static fields. Any exception from the call, not only a WebException,
            // is reported as a connection failure.
            ws_connection();
            INSERTSTATUS("Müşteri Bakiyeleri Hazırlanıyor..");
            //--------------------------------------------------
            tTABLERESULT sonuc;
            try
            {
                sonuc = webService.fn_caribakiye(wsfirmakod, wskullanici, wspass, wsuid, versiyon);
            }
            catch
            {
                ADDSTATUS("Başarısız!");
                ERRORMESSAGE = "Bağlantı Yapılamadı, Cihaz Internete Bağlı Olmayabilir";
                return false;
            }
            //--------------------------------------------------
            wserror = sonuc.ERROR;
            wserror_msg = sonuc.ERRORMSG;
            //--------------------------------------------------
            if (wserror == true)
            {
                ERRORMESSAGE = "Sunucu Üzerinde Hata Oluştu HATA:" + wserror_msg;
                return false;
            }
            //--------------------------------------------------
            DataTable dt = sonuc.DT;
            //--------------------------------------------------
            if (dt.Rows.Count == 0)
            {
                // An empty answer counts as success: the database is not opened, nothing is
                // written and no transfer log is sent.
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                return true;
            }
            //--------------------------------------------------
            db_connection("LEDMobil_DB");
            //--------------------------------------------------
            int sonuc2 = 0;
            int i;
            String sqlcode;
            for (i = 0; i < dt.Rows.Count; i++)
            {
                UPDATESTATUS("Müşteri Bakiyeleri Güncelleniyor..(" + (i + 1).ToString() + "/" + dt.Rows.Count + ")");
                sqlcode = "";
                // Numbers are written into the SQL text with InvariantCulture, so the decimal
                // separator is always '.'. A balance of 1250.5 becomes "BAKIYE =1250.5"; a culture
                // with a comma would produce 1250,5, which does not parse as a single value in the
                // SET list.
                sqlcode = sqlcode + "update chtanim set BAKIYE =" + Convert.ToString(dt.Rows[i]["BAKIYE"], CultureInfo.InvariantCulture) + ",";
                // BORCALACAK is the only value bound as a parameter; it is passed as the row's
                // text.
                sqlcode = sqlcode + "BORCALACAK =@BORCALACAK,";
                sqlcode = sqlcode + "CEKBAKIYE =" + Convert.ToString(dt.Rows[i]["CEKBAKIYE"], CultureInfo.InvariantCulture) + ",";
                sqlcode = sqlcode + "SENETBAKIYE =" + Convert.ToString(dt.Rows[i]["SENETBAKIYE"], CultureInfo.InvariantCulture) + ",";
                sqlcode = sqlcode + "KREDILIMIT =" + Convert.ToString(dt.Rows[i]["KREDILIMIT"], CultureInfo.InvariantCulture) + ",";
                sqlcode = sqlcode + "RISKLIMIT =" + Convert.ToString(dt.Rows[i]["RISKLIMIT"], CultureInfo.InvariantCulture) + " ";
                // The row's ID selects the customer; an ID with no local row updates nothing,
                // returns 0 and counts as success.
                sqlcode = sqlcode + " where ID =" + dt.Rows[i]["ID"].ToString();
                sonuc2 = db_execute(sqlcode, new SqlCeParameter("@BORCALACAK", dt.Rows[i]["BORCALACAK"].ToString()));
                // The first failing update stops the loop; rows updated before it keep their new
                // values.
                if (sonuc2 < 0)
                {
                    break;
                }
            }
            //--------------------------------------------------
            if (sonuc2 >= 0)
            {
                // The transfer log with tip 2 is sent only after every row was written.
                aktarımlogkaydet(2);
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                db_dropconnection();
                return true;
            }
            else
            {
                dt.Dispose();
                ADDSTATUS("TAMAMLANAMADI!");
                db_dropconnection();
                return false;
            }

        }
        //------------------------------------------------
        public static bool db_stokbakiyeguncelle()
        {
            //--------------------------------------------------
            ServicePointManager.DefaultConnectionLimit = 100;
            // Same pattern as db_caribakiyeguncelle for stock quantities: each row sets
            // stoktanim.MIKTAR by ID, the loop stops at the first failed update, and the log entry
            // with tip 3 is sent only on success.
            ws_connection();
            INSERTSTATUS("Stok Bakiyeleri Hazırlanıyor..");
            //--------------------------------------------------
            tTABLERESULT sonuc;
            try
            {
                sonuc = webService.fn_stokbakiye(wsfirmakod, wskullanici, wspass, wsuid, versiyon);
            }
            catch
            {
                ADDSTATUS("Başarısız!");
                ERRORMESSAGE = "Bağlantı Yapılamadı, Cihaz Internete Bağlı Olmayabilir";
                return false;
            }
            //--------------------------------------------------
            wserror = sonuc.ERROR;
            wserror_msg = sonuc.ERRORMSG;
            //--------------------------------------------------
            if (wserror == true)
            {
                ERRORMESSAGE = "Sunucu Üzerinde Hata Oluştu HATA:" + wserror_msg;
                return false;
            }
            //--------------------------------------------------
            DataTable dt = sonuc.DT;
            //--------------------------------------------------
            if (dt.Rows.Count == 0)
            {
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                return true;
            }
            //--------------------------------------------------
            db_connection("LEDMobil_DB");
            //--------------------------------------------------
            int sonuc2 = 0;
            int i;
            String sqlcode;
            for (i = 0; i < dt.Rows.Count; i++)
            {
                UPDATESTATUS("Stok Bakiyeleri Güncelleniyor..(" + (i + 1).ToString() + "/" + dt.Rows.Count + ")");
                sqlcode = "";
                // MIKTAR uses InvariantCulture like the balance values, so 12.75 is written with a
                // point.
                sqlcode = sqlcode + "update stoktanim set MIKTAR =" + Convert.ToString(dt.Rows[i]["MIKTAR"], CultureInfo.InvariantCulture);
                sqlcode = sqlcode + " where ID =" + dt.Rows[i]["ID"].ToString();
                sonuc2 = db_execute(sqlcode);
                if (sonuc2 < 0)
                {
                    break;
                }
            }
            //--------------------------------------------------
            if (sonuc2 >= 0)
            {
                aktarımlogkaydet(3);
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                db_dropconnection();
                return true;
            }
            else
            {
                dt.Dispose();
                ADDSTATUS("TAMAMLANAMADI!");
                db_dropconnection();
                return false;
            }

        }
        //------------------------------------------------
        private static bool db_temelfiyat()
        {
            //--------------------------------------------------
            ServicePointManager.DefaultConnectionLimit = 100;
            // First step of db_fiyatguncelle: downloads stock prices and overwrites, row by row,
            // the sixteen stoktanim columns FIYAT1 to FIYAT5, ISKONTO1 to ISKONTO3 and the FSMIN
            // and FSMAX columns.
            ws_connection();
            INSERTSTATUS("Stok Fiyatları Hazırlanıyor..");
            //--------------------------------------------------
            tTABLERESULT sonuc;
            try
            {
                sonuc = webService.fn_stokfiyat(wsfirmakod, wskullanici, wspass, wsuid, versiyon);
            }
            catch
            {
                ADDSTATUS("Başarısız!");
                ERRORMESSAGE = "Bağlantı Yapılamadı, Cihaz Internete Bağlı Olmayabilir";
                return false;
            }
            //--------------------------------------------------
            wserror = sonuc.ERROR;
            wserror_msg = sonuc.ERRORMSG;
            //--------------------------------------------------
            if (wserror == true)
            {
                ERRORMESSAGE = "Sunucu Üzerinde Hata Oluştu HATA:" + wserror_msg;
                return false;
            }
            //--------------------------------------------------
            DataTable dt = sonuc.DT;
            //--------------------------------------------------
            if (dt.Rows.Count == 0)
            {
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                return true;
            }
            //--------------------------------------------------
            db_connection("LEDMobil_DB");
            //--------------------------------------------------
            int sonuc2 = 0;
            int i;
            String sqlcode;
            for (i = 0; i < dt.Rows.Count; i++)
            {
                UPDATESTATUS("Stok Fiyatları Güncelleniyor..(" + (i + 1).ToString() + "/" + dt.Rows.Count + ")");
                sqlcode = "";
                // All sixteen columns are set in one statement per row, each as an
                // invariant-culture literal; the last one has no trailing comma before the WHERE.
                sqlcode = sqlcode + "update stoktanim set FIYAT1 =" + Convert.ToString(dt.Rows[i]["FIYAT1"], CultureInfo.InvariantCulture) + ",";
                sqlcode = sqlcode + "FIYAT2 =" + Convert.ToString(dt.Rows[i]["FIYAT2"], CultureInfo.InvariantCulture) + ",";
                sqlcode = sqlcode + "FIYAT3 =" + Convert.ToString(dt.Rows[i]["FIYAT3"], CultureInfo.InvariantCulture) + ",";
                sqlcode = sqlcode + "FIYAT4 =" + Convert.ToString(dt.Rows[i]["FIYAT4"], CultureInfo.InvariantCulture) + ",";
                sqlcode = sqlcode + "FIYAT5 =" + Convert.ToString(dt.Rows[i]["FIYAT5"], CultureInfo.InvariantCulture) + ",";
                sqlcode = sqlcode + "ISKONTO1 =" + Convert.ToString(dt.Rows[i]["ISKONTO1"], CultureInfo.InvariantCulture) + ",";
                sqlcode = sqlcode + "ISKONTO2 =" + Convert.ToString(dt.Rows[i]["ISKONTO2"], CultureInfo.InvariantCulture) + ",";
                sqlcode = sqlcode + "ISKONTO3 =" + Convert.ToString(dt.Rows[i]["ISKONTO3"], CultureInfo.InvariantCulture) + ",";
                sqlcode = sqlcode + "FSMINFIYAT =" + Convert.ToString(dt.Rows[i]["FSMINFIYAT"], CultureInfo.InvariantCulture) + ",";
                sqlcode = sqlcode + "FSMINISK1 =" + Convert.ToString(dt.Rows[i]["FSMINISK1"], CultureInfo.InvariantCulture) + ",";
                sqlcode = sqlcode + "FSMINISK2 =" + Convert.ToString(dt.Rows[i]["FSMINISK2"], CultureInfo.InvariantCulture) + ",";
                sqlcode = sqlcode + "FSMINISK3 =" + Convert.ToString(dt.Rows[i]["FSMINISK3"], CultureInfo.InvariantCulture) + ",";
                sqlcode = sqlcode + "FSMAXFIYAT =" + Convert.ToString(dt.Rows[i]["FSMAXFIYAT"], CultureInfo.InvariantCulture) + ",";
                sqlcode = sqlcode + "FSMAXISK1 =" + Convert.ToString(dt.Rows[i]["FSMAXISK1"], CultureInfo.InvariantCulture) + ",";
                sqlcode = sqlcode + "FSMAXISK2 =" + Convert.ToString(dt.Rows[i]["FSMAXISK2"], CultureInfo.InvariantCulture) + ",";
                sqlcode = sqlcode + "FSMAXISK3 =" + Convert.ToString(dt.Rows[i]["FSMAXISK3"], CultureInfo.InvariantCulture);
                sqlcode = sqlcode + " where ID =" + dt.Rows[i]["ID"].ToString();
                sonuc2 = db_execute(sqlcode);
                if (sonuc2 < 0)
                {
                    break;
                }
            }
            //--------------------------------------------------
            if (sonuc2 >= 0)
            {
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                db_dropconnection();
                return true;
            }
            else
            {
                dt.Dispose();
                ADDSTATUS("TAMAMLANAMADI!");
                db_dropconnection();
                return false;
            }

        }
        //------------------------------------------------
        private static bool db_fiyat(int cariid)
        {
            //--------------------------------------------------
            ServicePointManager.DefaultConnectionLimit = 100;
            // Downloads customer-specific prices, for one customer when cariid is above 0 and
            // otherwise for all, and replaces the matching rows of the local fiyat table.
            ws_connection();
            INSERTSTATUS("Cari Özel Fiyatları Hazırlanıyor..");
            //--------------------------------------------------
            tTABLERESULT sonuc;
            try
            {
                // cariid goes to the server unchanged; locally it decides only which rows are
                // deleted before the insert.
                sonuc = webService.fn_fiyat(wsfirmakod, wskullanici, wspass, wsuid, versiyon, cariid);
            }
            catch
            {
                ADDSTATUS("Başarısız!");
                ERRORMESSAGE = "Bağlantı Yapılamadı, Cihaz Internete Bağlı Olmayabilir";
                return false;
            }
            //--------------------------------------------------
            wserror = sonuc.ERROR;
            wserror_msg = sonuc.ERRORMSG;
            //--------------------------------------------------
            if (wserror == true)
            {
                ERRORMESSAGE = "Sunucu Üzerinde Hata Oluştu HATA:" + wserror_msg;
                return false;
            }
            //--------------------------------------------------
            DataTable dt = sonuc.DT;
            //--------------------------------------------------
            if (dt.Rows.Count == 0)
            {
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                return true;
            }
            //--------------------------------------------------
            db_connection("LEDMobil_DB");
            //--------------------------------------------------
            if (cariid > 0)
            {
                // Old rows are deleted only after a non-empty answer, so an empty answer leaves
                // the local prices untouched. With cariid 15, only rows with CHID=15 are deleted;
                // with 0 or below, the whole table is cleared.
                db_execute("delete from fiyat where CHID=" + cariid.ToString());
            }
            else
            {
                db_execute("delete from fiyat");
            }
            //--------------------------------------------------
            int sonuc2 = 0;
            int i;
            String sqlcode;
            for (i = 0; i < dt.Rows.Count; i++)
            {
                UPDATESTATUS("Cari Özel Fiyatları Güncelleniyor..(" + (i + 1).ToString() + "/" + dt.Rows.Count + ")");
                sqlcode = "";
                // Each row is inserted with the server's ID, STOKID and CHID, and the price as an
                // invariant-culture literal; the first failing insert stops the loop.
                sqlcode = sqlcode + "insert into fiyat(ID,STOKID,CHID,FIYAT)";
                sqlcode = sqlcode + " values(" + dt.Rows[i]["ID"].ToString();
                sqlcode = sqlcode + "," + dt.Rows[i]["STOKID"].ToString();
                sqlcode = sqlcode + "," + dt.Rows[i]["CHID"].ToString();
                sqlcode = sqlcode + "," + Convert.ToString(dt.Rows[i]["FIYAT"], CultureInfo.InvariantCulture) + ")";
                sonuc2 = db_execute(sqlcode);
                if (sonuc2 < 0)
                {
                    break;
                }
            }
            //--------------------------------------------------
            if (sonuc2 >= 0)
            {
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                db_dropconnection();
                return true;
            }
            else
            {
                dt.Dispose();
                ADDSTATUS("TAMAMLANAMADI!");
                db_dropconnection();
                return false;
            }

        }
        //------------------------------------------------
        private static bool db_fiyatliste(int cariid)
        {
            //--------------------------------------------------
            ServicePointManager.DefaultConnectionLimit = 100;
            // Downloads price-list rows and replaces either one customer's list or all lists; the
            // customer's list is found through chtanim.FIYATLISTEID.
            ws_connection();
            INSERTSTATUS("Fiyat Listeleri Hazırlanıyor..");
            //--------------------------------------------------
            tTABLERESULT sonuc;
            try
            {
                sonuc = webService.fn_fiyatliste(wsfirmakod, wskullanici, wspass, wsuid, versiyon, cariid);
            }
            catch
            {
                ADDSTATUS("Başarısız!");
                ERRORMESSAGE = "Bağlantı Yapılamadı, Cihaz Internete Bağlı Olmayabilir";
                return false;
            }
            //--------------------------------------------------
            wserror = sonuc.ERROR;
            wserror_msg = sonuc.ERRORMSG;
            //--------------------------------------------------
            if (wserror == true)
            {
                ERRORMESSAGE = "Sunucu Üzerinde Hata Oluştu HATA:" + wserror_msg;
                return false;
            }
            //--------------------------------------------------
            DataTable dt = sonuc.DT;
            //--------------------------------------------------
            if (dt.Rows.Count == 0)
            {
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                return true;
            }
            //--------------------------------------------------
            db_connection("LEDMobil_DB");
            //--------------------------------------------------
            int FIYATLISTEID = 0;
            // For a given customer, the list ID comes from the local customer row. If there is no
            // such row, Rows[0] throws and the catch falls back to 0. Example: cariid 15 whose
            // FIYATLISTEID is 4 deletes only the fiyatliste rows with FIYATLISTEID=4.
            if (cariid > 0)
            {
                String sqlcode = "select coalesce(FIYATLISTEID,0) as FIYATLISTEID from chtanim where ID=" + cariid.ToString();
                DataTable dt2;
                try
                {
                    dt2 = db_query(sqlcode);
                }
                catch
                {
                    return false;
                }
                try
                {
                    FIYATLISTEID = Convert.ToInt32(dt2.Rows[0]["FIYATLISTEID"]);
                }
                catch
                {
                    FIYATLISTEID = 0;
                }
                dt2.Dispose();
            }
            if (cariid > 0)
            {
                db_execute("delete from fiyatliste where FIYATLISTEID=" + FIYATLISTEID.ToString());
            }
            else
            {
                // When no customer is given, every price-list row is cleared before the insert.
                db_execute("delete from fiyatliste");
            }

            //--------------------------------------------------
            int sonuc2 = 0;
            int j;

            String sqlcode2;
            for (j = 0; j < dt.Rows.Count; j++)
            {
                UPDATESTATUS("Fiyat Listeleri Güncelleniyor..(" + (j + 1).ToString() + "/" + dt.Rows.Count + ")");
                sqlcode2 = "";
                sqlcode2 = sqlcode2 + "insert into fiyatliste(ID,FIYATLISTEID,STOKID,FIYAT,ISKONTO1,ISKONTO2,ISKONTO3)";
                sqlcode2 = sqlcode2 + " values(" + dt.Rows[j]["ID"].ToString();
                sqlcode2 = sqlcode2 + "," + dt.Rows[j]["FIYATLISTEID"].ToString();
                sqlcode2 = sqlcode2 + "," + dt.Rows[j]["STOKID"].ToString();
                // Price and discounts use InvariantCulture for the same decimal-separator reason
                // as the balance updates.
                sqlcode2 = sqlcode2 + "," + Convert.ToString(dt.Rows[j]["FIYAT"], CultureInfo.InvariantCulture);
                sqlcode2 = sqlcode2 + "," + Convert.ToString(dt.Rows[j]["ISKONTO1"], CultureInfo.InvariantCulture);
                sqlcode2 = sqlcode2 + "," + Convert.ToString(dt.Rows[j]["ISKONTO2"], CultureInfo.InvariantCulture);
                sqlcode2 = sqlcode2 + "," + Convert.ToString(dt.Rows[j]["ISKONTO3"], CultureInfo.InvariantCulture) + ")";

                sonuc2 = db_execute(sqlcode2);
                if (sonuc2 < 0)
                {
                    break;
                }
            }
            //--------------------------------------------------
            if (sonuc2 >= 0)
            {
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                db_dropconnection();
                return true;
            }
            else
            {
                dt.Dispose();
                ADDSTATUS("TAMAMLANAMADI!");
                db_dropconnection();
                return false;
            }

        }
        //------------------------------------------------
        private static bool db_carifiyatlistebaglanti()
        {
            //--------------------------------------------------
            ServicePointManager.DefaultConnectionLimit = 100;
            // Refreshes each customer's FIYATLISTEID from the fn_caribakiye answer, the same call
            // the balance update uses. db_fiyatguncelle runs it last, so the links are written
            // after the price lists they point to.
            ws_connection();
            INSERTSTATUS("Cari Kart Liste Bağlantıları Hazırlanıyor..");
            //--------------------------------------------------
            tTABLERESULT sonuc;
            try
            {
                sonuc = webService.fn_caribakiye(wsfirmakod, wskullanici, wspass, wsuid, versiyon);
            }
            catch
            {
                ADDSTATUS("Başarısız!");
                ERRORMESSAGE = "Bağlantı Yapılamadı, Cihaz Internete Bağlı Olmayabilir";
                return false;
            }
            //--------------------------------------------------
            wserror = sonuc.ERROR;
            wserror_msg = sonuc.ERRORMSG;
            //--------------------------------------------------
            if (wserror == true)
            {
                ERRORMESSAGE = "Sunucu Üzerinde Hata Oluştu HATA:" + wserror_msg;
                return false;
            }
            //--------------------------------------------------
            DataTable dt = sonuc.DT;
            //--------------------------------------------------
            if (dt.Rows.Count == 0)
            {
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                return true;
            }
            //--------------------------------------------------
            db_connection("LEDMobil_DB");
            //--------------------------------------------------
            int sonuc2 = 0;
            int i;
            String sqlcode;
            for (i = 0; i < dt.Rows.Count; i++)
            {
                UPDATESTATUS("Liste Bağlantıları Güncelleniyor..(" + (i + 1).ToString() + "/" + dt.Rows.Count + ")");
                sqlcode = "";
                sqlcode = sqlcode + "update chtanim set FIYATLISTEID =" + dt.Rows[i]["FIYATLISTEID"].ToString();
                sqlcode = sqlcode + " where ID =" + dt.Rows[i]["ID"].ToString();
                sonuc2 = db_execute(sqlcode);
                if (sonuc2 < 0)
                {
                    break;
                }
            }
            //--------------------------------------------------
            if (sonuc2 >= 0)
            {
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                db_dropconnection();
                return true;
            }
            else
            {
                dt.Dispose();
                ADDSTATUS("TAMAMLANAMADI!");
                db_dropconnection();
                return false;
            }

        }
        //------------------------------------------------
        public static bool db_fiyatguncelle(int cariid)
        {
            // Runs base prices, customer prices, price lists and list links in that order and
            // stops at the first failure. Each step that writes opens and drops its own
            // connection, and the log entry with tip 4 is sent only when all four succeed.
            bool sonuc = db_temelfiyat();
            if (sonuc == false)
                return false;

            // cariid is passed on unchanged: above 0 it limits the customer prices and price lists
            // to that customer; otherwise everything is replaced.
            sonuc = db_fiyat(cariid);
            if (sonuc == false)
                return false;


            sonuc = db_fiyatliste(cariid);
            if (sonuc == false)
                return false;

            sonuc = db_carifiyatlistebaglanti();
            if (sonuc == false)
                return false;


            aktarımlogkaydet(4);
            return true;

        }
        //----------------------------------------------------------
        private static DataTable db_chekstre(int chid, String ilktarih, String sontarih)
        {
            //--------------------------------------------------
            FENLATIA.lib.LTM_bekleme_goster();
            //--------------------------------------------------
            ServicePointManager.DefaultConnectionLimit = 100;
            // Fetches a statement for customer chid between the two date strings, which go to the
            // server as given. The wait indicator shown first is closed on every return path
            // before any message appears. Returns null after a connection or server error;
            // otherwise returns the table from the result.
            ws_connection();
            //--------------------------------------------------
            tTABLERESULT sonuc;
            try
            {
                sonuc = webService.fn_cariekstre(wsfirmakod, wskullanici, wspass, wsuid, versiyon, chid, ilktarih, sontarih);
            }
            catch
            {
                FENLATIA.lib.LTM_bekleme_kapat();
                FENLATIA.lib.LTM_mesaj("Bağlantı Yapılamadı, Cihaz Internete Bağlı Olmayabilir");
                return null;
            }
            //--------------------------------------------------
            wserror = sonuc.ERROR;
            wserror_msg = sonuc.ERRORMSG;
            //--------------------------------------------------
            if (wserror == true)
            {
                FENLATIA.lib.LTM_bekleme_kapat();
                FENLATIA.lib.LTM_mesaj("Sunucu Üzerinde Hata Oluştu HATA:" + wserror_msg);
                return null;
            }
            //--------------------------------------------------
            DataTable dt = sonuc.DT;
            //--------------------------------------------------
            FENLATIA.lib.LTM_bekleme_kapat();
            return dt;

        }
        //------------------------------------------------
        private static int dbay_aracyukle()
        {
            //--------------------------------------------------
            INSERTSTATUS("Araç Yüklemeleri Aktarılıyor..");
            //--------------------------------------------------
            String sqlcode = "select ID,ISLEMID,DEPOID,coalesce(ONLINE_KAYITEVRAKID,0) as ONLINE_KAYITEVRAKID,EVRAKNO,TARIH,STOKID,MIKTAR,BIRIM,";
            // Uploads vehicle loadings from the yukleme table of whichever database is open
            // (dbay_verigonder opens the vehicle-loading one). Rows with ONLINE_DURUM 1 or 2 are
            // pending (null counts as 0 and is skipped). Sorting by ISLEMID keeps each loading's
            // lines together, so each ISLEMID is sent once as a DEPOHAREKET document. Returns the
            // accepted count, or -1, -2, -3 or -4 for a query, connection, server or local update
            // error.
            sqlcode = sqlcode + "coalesce(FIYAT,0) as FIYAT,coalesce(MIKTARAMBALAJ,0) as MIKTARAMBALAJ,BIRIMAMBALAJ ";
            sqlcode = sqlcode + "from yukleme where ((coalesce(ONLINE_DURUM,0)=1) or (coalesce(ONLINE_DURUM,0)=2))";
            sqlcode = sqlcode + " order by ISLEMID";
            //--------------------------------------------------
            DataTable dt = new DataTable();
            //--------------------------------------------------
            try
            {
                dt = db_query(sqlcode);
            }
            catch
            {
                ERRORMESSAGE = "Sql Sorgu Hatası:" + sql_error_msg;
                dt.Dispose();
                ADDSTATUS("TAMAMLANAMADI!");
                return -1;
            }
            //--------------------------------------------------
            if (dt.Rows.Count == 0)
            {
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                return 0;
            }
            //--------------------------------------------------
            //--------------------------------------------------
            int toplam_islemsayisi = 0;
            int gonderilen = 0;
            int i;
            int j;
            String xml;
            //--------------------------------------------------
            int ISLEMID;
            int ONCEISLEMID;

            DateTime TARIH;
            String EVRAKNO;
            String ACIKLAMA;
            int DEPOID;
            int ONLINE_KAYITEVRAKID;
            DataRow[] satirlar;
            int STOKID;
            decimal MIKTAR;
            String BIRIM;
            decimal FIYAT;
            decimal MIKTARAMBALAJ;
            String BIRIMAMBALAJ;


            for (i = 0; i < dt.Rows.Count; i++)
            {
                UPDATESTATUS("Araç Yüklemeleri Aktarılıyor..(" + (i + 1).ToString() + "/" + dt.Rows.Count + ")");

                ONCEISLEMID = 0;
                // The first row has no predecessor: Rows[-1] throws and the catch makes
                // ONCEISLEMID 0, so row 0 always begins a document.
                try
                {
                    ONCEISLEMID = Convert.ToInt32(dt.Rows[i - 1]["ISLEMID"]);
                }
                catch
                {
                    ONCEISLEMID = 0;
                }
                ISLEMID = Convert.ToInt32(dt.Rows[i]["ISLEMID"]);
                if ((ONCEISLEMID != 0) && (ONCEISLEMID == ISLEMID))
                {
                    //fatura bir önceki fatura
                }
                else
                {
                    xml = "";
                    // Header fields are read from the document's first row only.
                    TARIH = Convert.ToDateTime(dt.Rows[i]["TARIH"]);
                    EVRAKNO = dt.Rows[i]["EVRAKNO"].ToString();
                    // Loadings always carry this fixed description, the row's warehouse as source
                    // (KAYNAKDEPOID), target 0 and YUKLEMEIADE 1; the unloading upload mirrors
                    // this with source 0 and YUKLEMEIADE 2.
                    ACIKLAMA = "Terminal Araç Yükleme";
                    DEPOID = Convert.ToInt32(dt.Rows[i]["DEPOID"]);
                    ONLINE_KAYITEVRAKID = Convert.ToInt32(dt.Rows[i]["ONLINE_KAYITEVRAKID"]);

                    xml = xml + "\t<DEPOHAREKET>";
                    xml = xml + "\t<BASLIK>\n";
                    xml = xml + "\t<TARIH>" + TARIH.ToString("MM.dd.yyyy") + "</TARIH>\n";
                    xml = xml + "\t<EVRAKNO>" + EVRAKNO + "</EVRAKNO>\n";
                    xml = xml + "\t<ACIKLAMA>" + ACIKLAMA + "</ACIKLAMA>\n";
                    xml = xml + "\t<SAYIM>0</SAYIM>\n";
                    xml = xml + "\t<KAYNAKDEPOID>" + DEPOID.ToString() + "</KAYNAKDEPOID>\n";
                    xml = xml + "\t<HEDEFDEPOID>0</HEDEFDEPOID>\n";
                    // A document already accepted once sends its earlier server ID here; a new one
                    // sends 0.
                    xml = xml + "\t<EVRAKID>" + ONLINE_KAYITEVRAKID.ToString() + "</EVRAKID>\n";
                    xml = xml + "\t<YUKLEMEIADE>1</YUKLEMEIADE>\n";//1 ARAC YUKLE,//2 ARAC BOSALT

                    xml = xml + "</BASLIK>\n";

                    // All lines of this ISLEMID are taken from the whole table.
                    satirlar = dt.Select("ISLEMID=" + ISLEMID);

                    xml = xml + "\t<KALEMLER>\n";
                    for (j = 0; j < satirlar.Length; j++)
                    {
                        STOKID = Convert.ToInt32(satirlar[j]["STOKID"]);
                        MIKTAR = Convert.ToDecimal(satirlar[j]["MIKTAR"]);
                        BIRIM = satirlar[j]["BIRIM"].ToString();
                        FIYAT = Convert.ToDecimal(satirlar[j]["FIYAT"]);
                        MIKTARAMBALAJ = Convert.ToDecimal(satirlar[j]["MIKTARAMBALAJ"]);
                        BIRIMAMBALAJ = satirlar[j]["BIRIMAMBALAJ"].ToString();


                        xml = xml + "\t<KALEM>\n";
                        xml = xml + "\t<STOKID>" + STOKID.ToString() + "</STOKID>\n";
                        xml = xml + "\t<MIKTAR>" + MIKTAR.ToString() + "</MIKTAR>\n";
                        xml = xml + "\t<BIRIM>" + BIRIM + "</BIRIM>\n";
                        xml = xml + "\t<FIYAT>" + FIYAT.ToString() + "</FIYAT>\n";
                        xml = xml + "\t<MIKTARAMBALAJ>" + MIKTARAMBALAJ.ToString() + "</MIKTARAMBALAJ>\n";
                        xml = xml + "\t<BIRIMAMBALAJ>" + BIRIMAMBALAJ + "</BIRIMAMBALAJ>\n";

                        xml = xml + "\t</KALEM>\n";
                    }
                    xml = xml + "\t</KALEMLER>\n";
                    xml = xml + "</DEPOHAREKET>";
                    //--------------------------------------------------
                    ServicePointManager.DefaultConnectionLimit = 100;
                    ws_connection();
                    //--------------------------------------------------
                    DataTable dtLog = new DataTable();
                    tTABLERESULT sonuc;
                    try
                    {
                        // Loadings, unloadings, movements and counts all go through
                        // sp_depohareketkaydet and are told apart by YUKLEMEIADE and SAYIM.
                        sonuc = webService.sp_depohareketkaydet(wsfirmakod, wskullanici, wspass, wsuid, versiyon, xml);
                    }
                    catch (System.Net.WebException)
                    {
                        //--------------------------------------
                        toplam_islemsayisi = -2;
                        ERRORMESSAGE = "Bağlantı Hatası !";
                        break;
                    }
                    //--------------------------------------
                    wserror = sonuc.ERROR;
                    wserror_msg = sonuc.ERRORMSG;
                    //--------------------------------------
                    if (wserror == true)
                    {
                        //--------------------------------------
                        toplam_islemsayisi = -3;
                        ERRORMESSAGE = "Sunucu Üzerinde Hata Oluştu HATA:" + wserror_msg;
                        break;
                        //--------------------------------------
                    }
                    //--------------------------------------
                    dtLog = sonuc.DT;

                    // SONUC in the first result row is the server document ID when it is positive.
                    int sonuckayitno = Convert.ToInt32(dtLog.Rows[0]["SONUC"]);
                    if (sonuckayitno > 0)
                    {
                        // Every row of the document gets the server ID and ONLINE_DURUM 0, which
                        // drops it from the next selection. If this local update fails, the loop
                        // stops with -4 and the SQL message in ERRORMESSAGE.
                        if (db_execute("update yukleme set ONLINE_KAYITEVRAKID=" + sonuckayitno + ",ONLINE_DURUM=0 where ISLEMID=" + ISLEMID) < 0)
                        {
                            ERRORMESSAGE = sql_error_msg;
                            toplam_islemsayisi = -4;
                            break;
                        }
                    }
                    //--------------------------------------
                    dtLog.Dispose();
                    //--------------------------------------
                    if (sonuckayitno > 0)
                    {
                        gonderilen++;
                    }
                    //--------------------------------------
                }
            }
            //--------------------------------------------------
            if (toplam_islemsayisi == 0)
            {
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                return gonderilen;
            }
            else
            {
                dt.Dispose();
                ADDSTATUS("TAMAMLANAMADI!");
                return toplam_islemsayisi;
            }


        }
        //------------------------------------------------
        private static int dbay_aracbosalt()
        {
            //--------------------------------------------------
            INSERTSTATUS("Araç Boşaltmaları Aktarılıyor..");
            //--------------------------------------------------
            String sqlcode = "select ID,ISLEMID,DEPOID,coalesce(ONLINE_KAYITEVRAKID,0) as ONLINE_KAYITEVRAKID,EVRAKNO,TARIH,STOKID,MIKTAR,BIRIM,";
            // Same as dbay_aracyukle, but reads the bosaltma table and sends the warehouse as the
            // target; the return codes are the same.
            sqlcode = sqlcode + "coalesce(FIYAT,0) as FIYAT,coalesce(MIKTARAMBALAJ,0) as MIKTARAMBALAJ,BIRIMAMBALAJ ";
            sqlcode = sqlcode + "from bosaltma where ((coalesce(ONLINE_DURUM,0)=1) or (coalesce(ONLINE_DURUM,0)=2))";
            sqlcode = sqlcode + " order by ISLEMID";
            //--------------------------------------------------
            DataTable dt = new DataTable();
            try
            {
                dt = db_query(sqlcode);
            }
            catch
            {
                ERRORMESSAGE = "Sql Sorgu Hatası:" + sql_error_msg;
                dt.Dispose();
                ADDSTATUS("TAMAMLANAMADI!");
                return -1;
            }
            //--------------------------------------------------
            if (dt.Rows.Count == 0)
            {
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                return 0;
            }
            //--------------------------------------------------
            //--------------------------------------------------
            int toplam_islemsayisi = 0;
            int gonderilen = 0;
            int i;
            int j;
            String xml;
            //--------------------------------------------------
            int ISLEMID;
            int ONCEISLEMID;

            DateTime TARIH;
            String EVRAKNO;
            String ACIKLAMA;
            int DEPOID;
            int ONLINE_KAYITEVRAKID;
            DataRow[] satirlar;
            int STOKID;
            decimal MIKTAR;
            String BIRIM;
            decimal FIYAT;
            decimal MIKTARAMBALAJ;
            String BIRIMAMBALAJ;


            for (i = 0; i < dt.Rows.Count; i++)
            {
                UPDATESTATUS("Araç Boşaltmaları Aktarılıyor..(" + (i + 1).ToString() + "/" + dt.Rows.Count + ")");

                ONCEISLEMID = 0;
                try
                {
                    ONCEISLEMID = Convert.ToInt32(dt.Rows[i - 1]["ISLEMID"]);
                }
                catch
                {
                    ONCEISLEMID = 0;
                }
                ISLEMID = Convert.ToInt32(dt.Rows[i]["ISLEMID"]);
                if ((ONCEISLEMID != 0) && (ONCEISLEMID == ISLEMID))
                {
                    //fatura bir önceki fatura
                }
                else
                {
                    xml = "";
                    TARIH = Convert.ToDateTime(dt.Rows[i]["TARIH"]);
                    EVRAKNO = dt.Rows[i]["EVRAKNO"].ToString();
                    // Unloadings carry their own fixed description ("Terminal Araç İade").
                    ACIKLAMA = "Terminal Araç İade";
                    DEPOID = Convert.ToInt32(dt.Rows[i]["DEPOID"]);
                    ONLINE_KAYITEVRAKID = Convert.ToInt32(dt.Rows[i]["ONLINE_KAYITEVRAKID"]);

                    xml = xml + "\t<DEPOHAREKET>";
                    xml = xml + "\t<BASLIK>\n";
                    xml = xml + "\t<TARIH>" + TARIH.ToString("MM.dd.yyyy") + "</TARIH>\n";
                    xml = xml + "\t<EVRAKNO>" + EVRAKNO + "</EVRAKNO>\n";
                    xml = xml + "\t<ACIKLAMA>" + ACIKLAMA + "</ACIKLAMA>\n";
                    xml = xml + "\t<SAYIM>0</SAYIM>\n";
                    // Source 0 and target DEPOID: the reverse of the loading header.
                    xml = xml + "\t<KAYNAKDEPOID>0</KAYNAKDEPOID>\n";
                    xml = xml + "\t<HEDEFDEPOID>" + DEPOID.ToString() + "</HEDEFDEPOID>\n";
                    xml = xml + "\t<EVRAKID>" + ONLINE_KAYITEVRAKID.ToString() + "</EVRAKID>\n";
                    xml = xml + "\t<YUKLEMEIADE>2</YUKLEMEIADE>\n";//1 ARAC YUKLE,//2 ARAC BOSALT

                    xml = xml + "</BASLIK>\n";

                    satirlar = dt.Select("ISLEMID=" + ISLEMID);

                    xml = xml + "\t<KALEMLER>\n";
                    for (j = 0; j < satirlar.Length; j++)
                    {
                        STOKID = Convert.ToInt32(satirlar[j]["STOKID"]);
                        MIKTAR = Convert.ToDecimal(satirlar[j]["MIKTAR"]);
                        BIRIM = satirlar[j]["BIRIM"].ToString();
                        FIYAT = Convert.ToDecimal(satirlar[j]["FIYAT"]);
                        MIKTARAMBALAJ = Convert.ToDecimal(satirlar[j]["MIKTARAMBALAJ"]);
                        BIRIMAMBALAJ = satirlar[j]["BIRIMAMBALAJ"].ToString();


                        xml = xml + "\t<KALEM>\n";
                        xml = xml + "\t<STOKID>" + STOKID.ToString() + "</STOKID>\n";
                        xml = xml + "\t<MIKTAR>" + MIKTAR.ToString() + "</MIKTAR>\n";
                        xml = xml + "\t<BIRIM>" + BIRIM + "</BIRIM>\n";
                        xml = xml + "\t<FIYAT>" + FIYAT.ToString() + "</FIYAT>\n";
                        xml = xml + "\t<MIKTARAMBALAJ>" + MIKTARAMBALAJ.ToString() + "</MIKTARAMBALAJ>\n";
                        xml = xml + "\t<BIRIMAMBALAJ>" + BIRIMAMBALAJ + "</BIRIMAMBALAJ>\n";

                        xml = xml + "\t</KALEM>\n";
                    }
                    xml = xml + "\t</KALEMLER>\n";
                    xml = xml + "</DEPOHAREKET>";
                    //--------------------------------------------------
                    ServicePointManager.DefaultConnectionLimit = 100;
                    ws_connection();
                    //--------------------------------------------------
                    DataTable dtLog = new DataTable();
                    tTABLERESULT sonuc;
                    try
                    {
                        sonuc = webService.sp_depohareketkaydet(wsfirmakod, wskullanici, wspass, wsuid, versiyon, xml);
                    }
                    catch (System.Net.WebException)
                    {
                        //--------------------------------------
                        toplam_islemsayisi = -2;
                        ERRORMESSAGE = "Bağlantı Hatası !";
                        break;
                    }
                    //--------------------------------------
                    wserror = sonuc.ERROR;
                    wserror_msg = sonuc.ERRORMSG;
                    //--------------------------------------
                    if (wserror == true)
                    {
                        //--------------------------------------
                        toplam_islemsayisi = -3;
                        ERRORMESSAGE = "Sunucu Üzerinde Hata Oluştu HATA:" + wserror_msg;
                        break;
                        //--------------------------------------
                    }
                    //--------------------------------------
                    dtLog = sonuc.DT;

                    int sonuckayitno = Convert.ToInt32(dtLog.Rows[0]["SONUC"]);
                    if (sonuckayitno > 0)
                    {
                        // Marks all rows of the unloading as sent with the server ID, or stops
                        // with -4 if that update fails.
                        if (db_execute("update bosaltma set ONLINE_KAYITEVRAKID=" + sonuckayitno + ",ONLINE_DURUM=0 where ISLEMID=" + ISLEMID) < 0)
                        {
                            ERRORMESSAGE = sql_error_msg;
                            toplam_islemsayisi = -4;
                            break;
                        }

                    }
                    //--------------------------------------
                    dtLog.Dispose();
                    //--------------------------------------
                    if (sonuckayitno > 0)
                    {
                        gonderilen++;
                    }
                    //--------------------------------------
                }
            }
            //--------------------------------------------------
            if (toplam_islemsayisi == 0)
            {
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                return gonderilen;
            }
            else
            {
                dt.Dispose();
                ADDSTATUS("TAMAMLANAMADI!");
                return toplam_islemsayisi;
            }


        }
        //------------------------------------------------
        private static int dhar_depohareketkaydet()
        {
            //--------------------------------------------------
            INSERTSTATUS("Depo Hareketleri Aktarılıyor..");
            //--------------------------------------------------
            String sqlcode = " select ID,HID,STOKID,KAYNAKDEPOID,HEDEFDEPOID,EVRAKNO,TARIH,";
            // Uploads warehouse movements from the yukleme table of the warehouse-movement
            // database, grouped by HID. Only rows with a positive HEDEFDEPOID are sent here; rows
            // with a negative one are stock counts, which dhar_depohareketsayimkaydet sends.
            sqlcode = sqlcode + "coalesce(ONLINE_KAYITEVRAKID,0) as ONLINE_KAYITEVRAKID,";
            sqlcode = sqlcode + "coalesce(ONLINE_DURUM,0) as ONLINE_DURUM,";
            sqlcode = sqlcode + "coalesce(MIKTAR,0)as MIKTAR,BIRIM,coalesce(FIYAT,0) as FIYAT,coalesce(MIKTARAMBALAJ,0) as MIKTARAMBALAJ,BIRIMAMBALAJ ";
            // In this selection a null ONLINE_DURUM counts as 1, so never-sent rows are included,
            // and rows at -1 are included too. The selected column itself coalesces null to 0, so
            // such a row is sent with DURUM 0.
            sqlcode = sqlcode + "from yukleme where ((coalesce(ONLINE_DURUM,1)=1)or(coalesce(ONLINE_DURUM,1)=-1)) and HEDEFDEPOID>0";
            sqlcode = sqlcode + " order by HID";
            //--------------------------------------------------
            DataTable dt = new DataTable();//1 ARAC YUKLE,//2 ARAC BOSALT
            //--------------------------------------------------
            try
            {
                dt = db_query(sqlcode);
            }
            catch
            {
                ERRORMESSAGE = "Sql Sorgu Hatası:" + sql_error_msg;
                dt.Dispose();
                ADDSTATUS("TAMAMLANAMADI!");
                return -1;
            }
            //--------------------------------------------------
            if (dt.Rows.Count == 0)
            {
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                return 0;
            }
            //--------------------------------------------------
            int toplam_islemsayisi = 0;
            int gonderilen = 0;
            int i;
            int j;
            String xml;
            //--------------------------------------------------
            int ISLEMID;
            int ONCEISLEMID;
            DateTime TARIH;
            String EVRAKNO;
            String ACIKLAMA;
            int KAYNAKDEPOID;
            int HEDEFDEPOID;
            int ONLINE_KAYITEVRAKID;
            int ONLINE_DURUM;
            DataRow[] satirlar;
            int STOKID;
            decimal MIKTAR;
            String BIRIM;
            decimal FIYAT;
            decimal MIKTARAMBALAJ;
            String BIRIMAMBALAJ;

            for (i = 0; i < dt.Rows.Count; i++)
            {
                UPDATESTATUS("Depo Hareketleri Aktarılıyor..(" + (i + 1).ToString() + "/" + dt.Rows.Count + ")");

                ONCEISLEMID = 0;
                try
                {
                    // HID groups the lines of one movement; row 0 always starts a document,
                    // because Rows[-1] throws and the catch makes it 0.
                    ONCEISLEMID = Convert.ToInt32(dt.Rows[i - 1]["HID"]);
                }
                catch
                {
                    ONCEISLEMID = 0;
                }
                ISLEMID = Convert.ToInt32(dt.Rows[i]["HID"]);
                if ((ONCEISLEMID != 0) && (ONCEISLEMID == ISLEMID))
                {
                    //fatura bir önceki fatura
                }
                else
                {
                    xml = "";
                    TARIH = Convert.ToDateTime(dt.Rows[i]["TARIH"]);
                    EVRAKNO = dt.Rows[i]["EVRAKNO"].ToString();
                    ACIKLAMA = "Terminal Depo Hareket";
                    KAYNAKDEPOID = Convert.ToInt32(dt.Rows[i]["KAYNAKDEPOID"]);
                    // Source and target warehouse both come from the movement's first row.
                    HEDEFDEPOID = Convert.ToInt32(dt.Rows[i]["HEDEFDEPOID"]);
                    ONLINE_KAYITEVRAKID = Convert.ToInt32(dt.Rows[i]["ONLINE_KAYITEVRAKID"]);
                    ONLINE_DURUM = Convert.ToInt32(dt.Rows[i]["ONLINE_DURUM"]);

                    xml = xml + "\t<DEPOHAREKET>";
                    xml = xml + "\t<BASLIK>\n";
                    xml = xml + "\t<TARIH>" + TARIH.ToString("MM.dd.yyyy") + "</TARIH>\n";
                    xml = xml + "\t<EVRAKNO>" + EVRAKNO + "</EVRAKNO>\n";
                    xml = xml + "\t<ACIKLAMA>" + ACIKLAMA + "</ACIKLAMA>\n";
                    xml = xml + "\t<KAYNAKDEPOID>" + KAYNAKDEPOID.ToString() + "</KAYNAKDEPOID>\n";
                    xml = xml + "\t<HEDEFDEPOID>" + HEDEFDEPOID.ToString() + "</HEDEFDEPOID>\n";
                    xml = xml + "\t<EVRAKID>" + ONLINE_KAYITEVRAKID.ToString() + "</EVRAKID>\n";
                    // The first row's state is sent as DURUM, and YUKLEMEIADE 0 marks a plain
                    // movement, as opposed to loading (1) or unloading (2).
                    xml = xml + "\t<DURUM>" + ONLINE_DURUM.ToString() + "</DURUM>\n";
                    xml = xml + "\t<YUKLEMEIADE>0</YUKLEMEIADE>\n"; //1 ARAC YUKLE,//2 ARAC BOSALT, 0 DEPOHAREKET

                    xml = xml + "</BASLIK>\n";

                    satirlar = dt.Select("HID=" + ISLEMID);

                    xml = xml + "\t<KALEMLER>\n";
                    for (j = 0; j < satirlar.Length; j++)
                    {
                        STOKID = Convert.ToInt32(satirlar[j]["STOKID"]);
                        MIKTAR = Convert.ToDecimal(satirlar[j]["MIKTAR"]);
                        BIRIM = satirlar[j]["BIRIM"].ToString();
                        FIYAT = Convert.ToDecimal(satirlar[j]["FIYAT"]);
                        MIKTARAMBALAJ = Convert.ToDecimal(satirlar[j]["MIKTARAMBALAJ"]);
                        BIRIMAMBALAJ = satirlar[j]["BIRIMAMBALAJ"].ToString();


                        xml = xml + "\t<KALEM>\n";
                        xml = xml + "\t<STOKID>" + STOKID.ToString() + "</STOKID>\n";
                        xml = xml + "\t<MIKTAR>" + MIKTAR.ToString() + "</MIKTAR>\n";
                        xml = xml + "\t<BIRIM>" + BIRIM + "</BIRIM>\n";
                        xml = xml + "\t<FIYAT>" + FIYAT.ToString() + "</FIYAT>\n";
                        // In this upload SAYIM 0 is written inside each line rather than in the
                        // header.
                        xml = xml + "\t<SAYIM>0</SAYIM>\n";
                        xml = xml + "\t<MIKTARAMBALAJ>" + MIKTARAMBALAJ.ToString() + "</MIKTARAMBALAJ>\n";
                        xml = xml + "\t<BIRIMAMBALAJ>" + BIRIMAMBALAJ + "</BIRIMAMBALAJ>\n";

                        xml = xml + "\t</KALEM>\n";
                    }
                    xml = xml + "\t</KALEMLER>\n";
                    xml = xml + "</DEPOHAREKET>";
                    //--------------------------------------------------
                    ServicePointManager.DefaultConnectionLimit = 100;
                    ws_connection();
                    //--------------------------------------------------
                    DataTable dtLog = new DataTable();
                    tTABLERESULT sonuc;
                    try
                    {
                        sonuc = webService.sp_depohareketkaydet(wsfirmakod, wskullanici, wspass, wsuid, versiyon, xml);
                    }
                    catch (System.Net.WebException)
                    {
                        //--------------------------------------
                        toplam_islemsayisi = -2;
                        ERRORMESSAGE = "Bağlantı Hatası !";
                        break;
                    }
                    //--------------------------------------
                    wserror = sonuc.ERROR;
                    wserror_msg = sonuc.ERRORMSG;
                    //--------------------------------------
                    if (wserror == true)
                    {
                        //--------------------------------------
                        toplam_islemsayisi = -3;
                        ERRORMESSAGE = "Sunucu Üzerinde Hata Oluştu HATA:" + wserror_msg;
                        break;
                        //--------------------------------------
                    }
                    //--------------------------------------
                    dtLog = sonuc.DT;

                    int sonuckayitno = Convert.ToInt32(dtLog.Rows[0]["SONUC"]);
                    // A SONUC of exactly 0 deletes the whole movement locally; a positive SONUC
                    // marks all its rows as sent with the server ID; a negative one leaves the
                    // rows to be selected again on the next run.
                    if (sonuckayitno == 0)
                    {
                        db_execute("delete from yukleme where HID=" + ISLEMID);
                    }
                    if (sonuckayitno > 0)
                    {
                        db_execute("update yukleme set ONLINE_KAYITEVRAKID=" + sonuckayitno + ",ONLINE_DURUM=0 where HID=" + ISLEMID);
                    }
                    //--------------------------------------
                    dtLog.Dispose();
                    //--------------------------------------
                    if (sonuckayitno > 0)
                    {
                        gonderilen++;
                    }
                    //--------------------------------------
                }
            }
            //--------------------------------------------------
            if (toplam_islemsayisi == 0)
            {
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                return gonderilen;
            }
            else
            {
                dt.Dispose();
                ADDSTATUS("TAMAMLANAMADI!");
                return toplam_islemsayisi;
            }


        }
        //------------------------------------------------
        private static int dhar_depohareketsayimkaydet()
        {
            //--------------------------------------------------
            INSERTSTATUS("Sayım Hareketleri Aktarılıyor..");
            //--------------------------------------------------
            String sqlcode = " select ID,HID,STOKID,KAYNAKDEPOID,HEDEFDEPOID,EVRAKNO,TARIH,";
            // Same as dhar_depohareketkaydet for stock counts, i.e. rows with a negative
            // HEDEFDEPOID (null counts as 0 and is excluded). The header carries SAYIM 1 and the
            // line elements carry no SAYIM.
            sqlcode = sqlcode + "coalesce(ONLINE_KAYITEVRAKID,0) as ONLINE_KAYITEVRAKID,";
            sqlcode = sqlcode + "coalesce(ONLINE_DURUM,0) as ONLINE_DURUM,";
            sqlcode = sqlcode + "coalesce(MIKTAR,0)as MIKTAR,BIRIM,coalesce(FIYAT,0) as FIYAT,coalesce(MIKTARAMBALAJ,0) as MIKTARAMBALAJ,BIRIMAMBALAJ ";
            sqlcode = sqlcode + "from yukleme where ((coalesce(ONLINE_DURUM,1)=1)or(coalesce(ONLINE_DURUM,1)=-1)) and coalesce(HEDEFDEPOID,0)<0";
            sqlcode = sqlcode + " order by HID";
            //--------------------------------------------------
            DataTable dt = new DataTable();//1 ARAC YUKLE,//2 ARAC BOSALT
            //--------------------------------------------------
            try
            {
                dt = db_query(sqlcode);
            }
            catch
            {
                ERRORMESSAGE = "Sql Sorgu Hatası:" + sql_error_msg;
                dt.Dispose();
                ADDSTATUS("TAMAMLANAMADI!");
                return -1;
            }
            //--------------------------------------------------
            if (dt.Rows.Count == 0)
            {
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                return 0;
            }
            //--------------------------------------------------
            int toplam_islemsayisi = 0;
            int gonderilen = 0;
            int i;
            int j;
            String xml;
            //--------------------------------------------------
            int ISLEMID;
            int ONCEISLEMID;
            DateTime TARIH;
            String EVRAKNO;
            String ACIKLAMA;
            int KAYNAKDEPOID;
            int HEDEFDEPOID;
            int ONLINE_KAYITEVRAKID;
            int ONLINE_DURUM;
            DataRow[] satirlar;
            int STOKID;
            decimal MIKTAR;
            String BIRIM;
            decimal FIYAT;
            decimal MIKTARAMBALAJ;
            String BIRIMAMBALAJ;

            for (i = 0; i < dt.Rows.Count; i++)
            {
                UPDATESTATUS("Sayım Hareketleri Aktarılıyor..(" + (i + 1).ToString() + "/" + dt.Rows.Count + ")");

                ONCEISLEMID = 0;
                try
                {
                    ONCEISLEMID = Convert.ToInt32(dt.Rows[i - 1]["HID"]);
                }
                catch
                {
                    ONCEISLEMID = 0;
                }
                ISLEMID = Convert.ToInt32(dt.Rows[i]["HID"]);
                if ((ONCEISLEMID != 0) && (ONCEISLEMID == ISLEMID))
                {
                    //fatura bir önceki fatura
                }
                else
                {
                    xml = "";
                    TARIH = Convert.ToDateTime(dt.Rows[i]["TARIH"]);
                    EVRAKNO = dt.Rows[i]["EVRAKNO"].ToString();
                    ACIKLAMA = "Terminal Depo Hareket";
                    KAYNAKDEPOID = Convert.ToInt32(dt.Rows[i]["KAYNAKDEPOID"]);
                    HEDEFDEPOID = Convert.ToInt32(dt.Rows[i]["HEDEFDEPOID"]);
                    ONLINE_KAYITEVRAKID = Convert.ToInt32(dt.Rows[i]["ONLINE_KAYITEVRAKID"]);
                    ONLINE_DURUM = Convert.ToInt32(dt.Rows[i]["ONLINE_DURUM"]);

                    xml = xml + "\t<DEPOHAREKET>";
                    xml = xml + "\t<BASLIK>\n";
                    xml = xml + "\t<TARIH>" + TARIH.ToString("MM.dd.yyyy") + "</TARIH>\n";
                    xml = xml + "\t<EVRAKNO>" + EVRAKNO + "</EVRAKNO>\n";
                    xml = xml + "\t<ACIKLAMA>" + ACIKLAMA + "</ACIKLAMA>\n";
                    xml = xml + "\t<SAYIM>1</SAYIM>\n";
                    xml = xml + "\t<KAYNAKDEPOID>" + KAYNAKDEPOID.ToString() + "</KAYNAKDEPOID>\n";
                    xml = xml + "\t<HEDEFDEPOID>" + HEDEFDEPOID.ToString() + "</HEDEFDEPOID>\n";
                    xml = xml + "\t<EVRAKID>" + ONLINE_KAYITEVRAKID.ToString() + "</EVRAKID>\n";
                    xml = xml + "\t<DURUM>" + ONLINE_DURUM.ToString() + "</DURUM>\n";
                    xml = xml + "\t<YUKLEMEIADE>0</YUKLEMEIADE>\n"; //1 ARAC YUKLE,//2 ARAC BOSALT, 0 DEPOHAREKET

                    xml = xml + "</BASLIK>\n";

                    satirlar = dt.Select("HID=" + ISLEMID);

                    xml = xml + "\t<KALEMLER>\n";
                    for (j = 0; j < satirlar.Length; j++)
                    {
                        STOKID = Convert.ToInt32(satirlar[j]["STOKID"]);
                        MIKTAR = Convert.ToDecimal(satirlar[j]["MIKTAR"]);
                        BIRIM = satirlar[j]["BIRIM"].ToString();
                        FIYAT = Convert.ToDecimal(satirlar[j]["FIYAT"]);
                        MIKTARAMBALAJ = Convert.ToDecimal(satirlar[j]["MIKTARAMBALAJ"]);
                        BIRIMAMBALAJ = satirlar[j]["BIRIMAMBALAJ"].ToString();


                        xml = xml + "\t<KALEM>\n";
                        xml = xml + "\t<STOKID>" + STOKID.ToString() + "</STOKID>\n";
                        xml = xml + "\t<MIKTAR>" + MIKTAR.ToString() + "</MIKTAR>\n";
                        xml = xml + "\t<BIRIM>" + BIRIM + "</BIRIM>\n";
                        xml = xml + "\t<FIYAT>" + FIYAT.ToString() + "</FIYAT>\n";
                        xml = xml + "\t<MIKTARAMBALAJ>" + MIKTARAMBALAJ.ToString() + "</MIKTARAMBALAJ>\n";
                        xml = xml + "\t<BIRIMAMBALAJ>" + BIRIMAMBALAJ + "</BIRIMAMBALAJ>\n";

                        xml = xml + "\t</KALEM>\n";
                    }
                    xml = xml + "\t</KALEMLER>\n";
                    xml = xml + "</DEPOHAREKET>";
                    //--------------------------------------------------
                    ServicePointManager.DefaultConnectionLimit = 100;
                    ws_connection();
                    //--------------------------------------------------
                    DataTable dtLog = new DataTable();
                    tTABLERESULT sonuc;
                    try
                    {
                        sonuc = webService.sp_depohareketkaydet(wsfirmakod, wskullanici, wspass, wsuid, versiyon, xml);
                    }
                    catch (System.Net.WebException)
                    {
                        //--------------------------------------
                        toplam_islemsayisi = -2;
                        ERRORMESSAGE = "Bağlantı Hatası !";
                        break;
                    }
                    //--------------------------------------
                    wserror = sonuc.ERROR;
                    wserror_msg = sonuc.ERRORMSG;
                    //--------------------------------------
                    if (wserror == true)
                    {
                        //--------------------------------------
                        toplam_islemsayisi = -3;
                        ERRORMESSAGE = "Sunucu Üzerinde Hata Oluştu HATA:" + wserror_msg;
                        break;
                        //--------------------------------------
                    }
                    //--------------------------------------
                    dtLog = sonuc.DT;

                    int sonuckayitno = Convert.ToInt32(dtLog.Rows[0]["SONUC"]);
                    // Local cleanup follows the same SONUC rules as the movement upload: 0 deletes
                    // the count, a positive value marks it sent.
                    if (sonuckayitno == 0)
                    {
                        db_execute("delete from yukleme where HID=" + ISLEMID);
                    }
                    if (sonuckayitno > 0)
                    {
                        db_execute("update yukleme set ONLINE_KAYITEVRAKID=" + sonuckayitno + ",ONLINE_DURUM=0 where HID=" + ISLEMID);
                    }
                    //--------------------------------------
                    dtLog.Dispose();
                    //--------------------------------------
                    if (sonuckayitno > 0)
                    {
                        gonderilen++;
                    }
                    //--------------------------------------
                }
            }
            //--------------------------------------------------
            if (toplam_islemsayisi == 0)
            {
                dt.Dispose();
                ADDSTATUS("Tamamlandı.");
                return gonderilen;
            }
            else
            {
                dt.Dispose();
                ADDSTATUS("TAMAMLANAMADI!");
                return toplam_islemsayisi;
            }


        }
        //------------------------------------------------
        private static bool db_dosya_al()
        {
            // Downloads a fresh main database. It drops any open connection, fetches the archive
            // from db_filedownload, writes it as FILENAME.zip in the current directory, and lets
            // db_dosyatasi replace the main database file with the archive's contents.
            db_dropconnection();

            INSERTSTATUS("-----");
            INSERTSTATUS("Veri Alınıyor..");
            //--------------------------------------------------
            ServicePointManager.DefaultConnectionLimit = 100;
            ws_connection();
            //--------------------------------------------------

            tTABLERESULT sonuc;
            try
            {
                // This call catches every Exception, so any failure of the request becomes a "Web
                // Servis Hatası" message carrying the exception text.
                sonuc = webService.db_filedownload(wsfirmakod, wskullanici, wspass, wsuid, versiyon);
            }
            catch (Exception e)
            {
                ERRORMESSAGE = "Web Servis Hatası :" + e.Message;
                return false;
            }
            //--------------------------------------------------
            wserror = sonuc.ERROR;
            wserror_msg = sonuc.ERRORMSG;
            //--------------------------------------------------
            if (wserror == true)
            {
                ERRORMESSAGE = "Sunucu Üzerinde Hata Oluştu HATA:" + wserror_msg;
                return false;
            }
            //--------------------------------------------------
            String FILENAME = sonuc.FILENAME;
            byte[] FILE = sonuc.FILE;
            // The server-supplied name must be a bare file name before it is used as a path;
            // "data1", for example, is written as data1.zip beside the database.
            if (!dosyaadi_gecerli(FILENAME))
            {
                ERRORMESSAGE = "Veri Alınamadı.Eski Veri Dosyasından Çalışmaya Devam Edilecek.";
                return false;
            }
            try
            {
                // FileMode.Create overwrites any earlier archive with the same name; a null FILE
                // makes Write throw, and the catch reports that like any other write error.
                BinaryWriter bw = new BinaryWriter(File.Open(FILENAME + ".zip", FileMode.Create));
                bw.Write(FILE);
                bw.Close();
            }
            catch
            {
                ERRORMESSAGE = "Veri Alınamadı.Eski Veri Dosyasından Çalışmaya Devam Edilecek.";
                return false;
            }

            //--------------------------------------------------
            db_dosyatasi(FILENAME, "LEDMobil_DB");
            //--------------------------------------------------
            ADDSTATUS("Tamamlandı.");
            return true;

        }
        //------------------------------------------------
        private static bool dbay_dosya_al()
        {
            //--------------------------------------------------
            db_dropconnection();
            // Same download as db_dosya_al for the vehicle-loading database, except that all four
            // failure paths close the status form before returning false.
            INSERTSTATUS("Araç Yükleme Verisi Alınıyor..");
            //--------------------------------------------------
            ServicePointManager.DefaultConnectionLimit = 100;
            ws_connection();
            //--------------------------------------------------

            tTABLERESULT sonuc;
            try
            {
                // As in db_dosya_al, every exception is caught, but here it is reported as a plain
                // connection error without the exception text.
                sonuc = webService.dbay_filedownload(wsfirmakod, wskullanici, wspass, wsuid, versiyon);
            }
            catch
            {
                sync_form_kapat();
                ERRORMESSAGE = "Bağlantı Hatası !";
                return false;
            }
            //--------------------------------------------------
            wserror = sonuc.ERROR;
            wserror_msg = sonuc.ERRORMSG;
            //--------------------------------------------------
            if (wserror == true)
            {
                sync_form_kapat();
                ERRORMESSAGE = "Sunucu Üzerinde Hata Oluştu HATA:" + wserror_msg;
                return false;
            }
            //--------------------------------------------------
            String FILENAME = sonuc.FILENAME;
            byte[] FILE = sonuc.FILE;
            if (!dosyaadi_gecerli(FILENAME))
            {
                ERRORMESSAGE = "Veri Alınamadı.Eski Veri Dosyasından Çalışmaya Devam Edilecek.";
                sync_form_kapat();
                return false;
            }
            try
            {
                BinaryWriter bw = new BinaryWriter(File.Open(FILENAME + ".zip", FileMode.Create));
                bw.Write(FILE);
                bw.Close();
            }
            catch
            {
                ERRORMESSAGE = "Veri Alınamadı.Eski Veri Dosyasından Çalışmaya Devam Edilecek.";
                sync_form_kapat();
                return false;
            }

            //--------------------------------------------------
            db_dosyatasi(FILENAME, "LEDMobil_DB_AY");
            //--------------------------------------------------
            ADDSTATUS("Tamamlandı.");
            return true;

        }
        //------------------------------------------------
        private static bool dhar_dosya_al()
        {
            //--------------------------------------------------
            db_dropconnection();
            // Same download for the warehouse-movement database; the status form is closed only on
            // connection and server errors, not when the name or the file write is rejected.
            ServicePointManager.DefaultConnectionLimit = 100;
            ws_connection();
            //--------------------------------------------------
            INSERTSTATUS("Depo Hareket Verisi Alınıyor..");
            //--------------------------------------------------


            tTABLERESULT sonuc;
            try
            {
                sonuc = webService.dhar_filedownload(wsfirmakod, wskullanici, wspass, wsuid, versiyon);
            }
            catch
            {
                sync_form_kapat();
                ERRORMESSAGE = "Bağlantı Hatası !";
                return false;
            }
            //--------------------------------------------------
            wserror = sonuc.ERROR;
            wserror_msg = sonuc.ERRORMSG;
            //--------------------------------------------------
            if (wserror == true)
            {
                sync_form_kapat();
                ERRORMESSAGE = "Sunucu Üzerinde Hata Oluştu HATA:" + wserror_msg;
                return false;
            }
            //--------------------------------------------------
            String FILENAME = sonuc.FILENAME;
            byte[] FILE = sonuc.FILE;
            if (!dosyaadi_gecerli(FILENAME))
            {
                ERRORMESSAGE = "Veri Alınamadı.Eski Veri Dosyasından Çalışmaya Devam Edilecek.";
                return false;
            }
            try
            {
                BinaryWriter bw = new BinaryWriter(File.Open(FILENAME + ".zip", FileMode.Create));
                bw.Write(FILE);
                bw.Close();
            }
            catch
            {
                ERRORMESSAGE = "Veri Alınamadı.Eski Veri Dosyasından Çalışmaya Devam Edilecek.";
                return false;
            }

            //--------------------------------------------------
            db_dosyatasi(FILENAME, "LEDMobil_DB_DHAR");
            //--------------------------------------------------
            ADDSTATUS("Tamamlandı.");
            return true;

        }
        //------------------------------------------------
        public static bool db_verigonder()
        {
            // Uploads everything pending in the main database in a fixed order and stops at the
            // first negative result, dropping the connection and returning false with ERRORMESSAGE
            // as the failing step left it.
            int gonderilen_musteri;
            int gonderilen_gpsetiket;
            int gonderilen_ziyaret;
            int gonderilen_siparis;
            int gonderilen_fatura;
            int gonderilen_tahsilat;
            int gonderilen_evraktahsilat;


            bool sonuc;
            // The connection opened here is the one every upload step below queries and updates;
            // none of them opens its own.
            sonuc = db_connection("LEDMobil_DB");
            if (sonuc == false)
            {
                return false;
            }
            //======================================================
            gonderilen_musteri = db_musterikaydet();
            // Customers go first, because accepted ones are renumbered to the server's ID and
            // their visits, orders, invoices and collections are repointed before those are sent.
            if (gonderilen_musteri < 0)
            {
                db_dropconnection();
                return false;
            }
            gonderilen_gpsetiket = db_gpsetiketkaydet();
            if (gonderilen_gpsetiket < 0)
            {
                db_dropconnection();
                return false;
            }

            // Visits come before orders, invoices and collections, whose queries read the server
            // visit ID stored in KAYITZIYARETID.
            gonderilen_ziyaret = db_ziyaretkaydet();
            if (gonderilen_ziyaret < 0)
            {
                db_dropconnection();
                return false;
            }
            gonderilen_siparis = db_sipariskaydet();
            if (gonderilen_siparis < 0)
            {
                db_dropconnection();
                return false;
            }
            // Invoices come before collections, which send the linked invoice's server ID taken
            // from its KAYITEVRAKID.
            gonderilen_fatura = db_faturakaydet();
            if (gonderilen_fatura < 0)
            {
                db_dropconnection();
                return false;
            }
            gonderilen_tahsilat = db_tahsilatkaydet();
            if (gonderilen_tahsilat < 0)
            {
                db_dropconnection();
                return false;
            }
            gonderilen_evraktahsilat = db_evraktahsilatkaydet();
            if (gonderilen_evraktahsilat < 0)
            {
                db_dropconnection();
                return false;
            }
            //======================================================
            aktarımlogkaydet(1);
            //======================================================
            db_dropconnection();

            //=============================
            return true;
        }
        //------------------------------------------------
        public static bool dbay_verigonder()
        {
            //------------------------------------------------------
            bool sonuc;

            // If the vehicle-loading database cannot be opened, for example because the file is
            // missing, there is nothing to send, and the method returns true so the full sync
            // continues.
            sonuc = db_connection("LEDMobil_DB_AY");
            if (sonuc == false)
            {
                return true;
            }
            //======================================================
            int gonderilen_aracyukleme;
            int gonderilen_aracbosaltma;
            //------------------------------------------------------
            gonderilen_aracyukleme = dbay_aracyukle();
            // A failed loading upload returns before any unloadings are sent.
            if (gonderilen_aracyukleme < 0)
            {
                return false;
            }
            //------------------------------------------------------
            gonderilen_aracbosaltma = dbay_aracbosalt();
            if (gonderilen_aracbosaltma < 0)
            {
                return false;
            }
            //======================================================
            db_dropconnection();
            //=============================
            return true;
        }
        //------------------------------------------------
        public static bool dhar_verigonder()
        {
            //--------------------------------------------------
            bool sonuc;
            // As in dbay_verigonder, a database that cannot be opened counts as nothing to send.
            sonuc = db_connection("LEDMobil_DB_DHAR");
            if (sonuc == false)
            {
                return true;
            }
            //======================================================
            int gonderilen_depohareket;
            int gonderilen_depohareketsayim;
            //------------------------------------------------------
            gonderilen_depohareket = dhar_depohareketkaydet();
            // Both uploads run even if the first fails, and a negative result from either makes
            // the method return false.
            gonderilen_depohareketsayim = dhar_depohareketsayimkaydet();
            if ((gonderilen_depohareket < 0) || (gonderilen_depohareketsayim < 0))
            {
                return false;
            }

            //======================================================
            db_dropconnection();
            //=============================
            return true;
        }
        //------------------------------------------------
        public static bool tamesitle()
        {
            //------------------------------------------------
            if (File.Exists("LEDMobil_DB") == true)
            {
                // Full two-way sync: every local database that exists is uploaded first, and fresh
                // copies are downloaded after. The order matters because each download deletes and
                // replaces its database file, which would discard records not yet sent. The
                // vehicle-loading and warehouse parts run only when the flags set by
                // ws_modulayarla are true, so ws_baglanti_kontrol must have succeeded beforehand.
                if (db_verigonder() == false)
                {
                    return false;
                }
            }
            //------------------------------------------------
            if (aracyuklemevar == true)
            {
                // A missing vehicle-loading file is skipped on upload, but the download below
                // still runs whenever the flag is set.
                if (File.Exists("LEDMobil_DB_AY") == true)
                {
                    if (dbay_verigonder() == false)
                    {
                        return false;
                    }
                }
            }
            //------------------------------------------------
            if (depohareketvar == true)
            {
                // The warehouse-movement database follows the same flag-and-file rule.
                if (File.Exists("LEDMobil_DB_DHAR") == true)
                {
                    if (dhar_verigonder() == false)
                    {
                        return false;
                    }
                }
            }
            //------------------------------------------------
            if (db_dosya_al() == false)
            {
                // The main database is downloaded even if the main file did not exist before, so a
                // device without it receives one here.
                return false;
            }

            //------------------------------------------------
            if (aracyuklemevar == true)
            {
                // A failed download stops the sync before the remaining downloads and before the
                // final log entry with tip 0.
                if (dbay_dosya_al() == false)
                    return false;
            }
            //------------------------------------------------
            if (depohareketvar == true)
            {
                if (dhar_dosya_al() == false)
                    return false;

            }
            //------------------------------------------------
            aktarımlogkaydet(0);
            //------------------------------------------------
            db_dropconnection();
            //------------------------------------------------
            return true;

        }
        //------------------------------------------------
        public static bool LTM_VERIGONDER(bool satis, bool aracyukleme, bool depohareket)
        {
            // Forwards the three switches to frm_status.GONDER and returns its result unchanged.
            return frm_status.GONDER(satis, aracyukleme, depohareket);
        }
        //------------------------------------------------
        public static bool LTM_VERIGONDER2(bool satis, bool aracyukleme, bool depohareket)
        {
            // Forwards the same switches to frm_status2.GONDER and returns its result.
            bool sonuc = frm_status2.GONDER(satis, aracyukleme, depohareket);
            return sonuc;
        }
        //------------------------------------------------
        public static bool LTM_TAMESITLE(bool satis, bool aracyukleme, bool depohareket)
        {
            // Forwards the three switches to frm_status.ESITLE and returns its result.
            return frm_status.ESITLE(satis, aracyukleme, depohareket);
        }
        //------------------------------------------------
        public static bool LTM_CARIBAKIYEGUNCELLE()
        {
            // Forwards to frm_status2.CARIBAKIYEGUNCELLE with no extra work here.
            return frm_status2.CARIBAKIYEGUNCELLE();
        }
        //------------------------------------------------
        public static bool LTM_STOKBAKIYEGUNCELLE()
        {
            // Forwards to frm_status2.STOKBAKIYEGUNCELLE with no extra work here.
            return frm_status2.STOKBAKIYEGUNCELLE();
        }
        //------------------------------------------------
        public static bool LTM_FIYATGUNCELLE(int chid)
        {
            // Forwards the customer ID to frm_status2.FIYATGUNCELLE unchanged.
            return frm_status2.FIYATGUNCELLE(chid);
        }
        //------------------------------------------------
        public static DataTable LTM_CHEKSTRE(int chid, String ilktarih, String sontarih)
        {
            bool sonuc;
            // Prepares credentials the same way as ws_baglanti_kontrol (settings, device ID,
            // validation) but skips the module check, and reports problems through LTM_mesaj
            // instead of ERRORMESSAGE, returning null.
            sonuc = ayarlarioku();
            if (sonuc == false)
            {
                FENLATIA.lib.LTM_mesaj("Web Servis Kullanıcı Bilgileri Tanımlı Değil!");
                return null;
            }

            wsuid = BRAVANIX.lib.LTM_ver_cihazID();
            sonuc = ayar_kontrol();
            if (sonuc == false)
            {
                FENLATIA.lib.LTM_mesaj("Web Servis Kullanıcı Bilgileri Eksik Tanımlanmış!");
                return null;
            }


            // The date strings reach the server untouched; a null result means db_chekstre has
            // already shown the reason.
            return db_chekstre(chid, ilktarih, sontarih);

        }
        //------------------------------------------------


    }
}
