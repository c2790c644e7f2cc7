// Part of the stand-in for the head-office sync web service: the operations the handheld calls
// (LEDMobilWS / ledmobilsyncwebservice Service1), answered from the server's store (Depo).
// modul_bilgi is the licence check of the real service; this stand-in has no licence server, so it
// refuses every device. The other operations check the company code, user and password against the
// store's own ayar rows (WSLISANSNO, WSKULLANICI, WSPAROLA).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace SyncServer
{
    public class Servis
    {
        readonly Depo depo;

        public Servis(Depo depo)
        {
            this.depo = depo;
        }

        static string Al(Dictionary<string, string> p, string ad)
        {
            string v;
            return p.TryGetValue(ad, out v) ? v : "";
        }

        static int Sayi(string s)
        {
            int n;
            return int.TryParse((s ?? "").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out n) ? n : 0;
        }

        // The value of the first <TAG>…</TAG> of an upload, cut out of the text and unescaped (&amp; &lt; &gt; ...).
        static string Etiket(string xml, string etiket)
        {
            int a = xml.IndexOf("<" + etiket + ">", StringComparison.Ordinal);
            if (a < 0) return "";
            a += etiket.Length + 2;
            int b = xml.IndexOf("</" + etiket + ">", a, StringComparison.Ordinal);
            return b < 0 ? "" : System.Net.WebUtility.HtmlDecode(xml.Substring(a, b - a).Trim());
        }

        // MM.dd.yyyy[ HH:mm] as the handheld sends dates, stored as yyyy-MM-dd HH:mm:ss.
        static object Tarih(string s)
        {
            DateTime t;
            if (DateTime.TryParseExact(s, new[] { "MM.dd.yyyy HH:mm", "MM.dd.yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out t))
                return t.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            return null;
        }

        string Ayar(string tanim)
        {
            object o = depo.Deger("SELECT DEGER FROM ayar WHERE TANIM=@p0", tanim);
            return o == null || o is DBNull ? "" : o.ToString();
        }

        public Sonuc Calistir(string islem, Dictionary<string, string> p, string adres)
        {
            if (islem == "modul_bilgi")
            {
                return Sonuc.Hata("Lisans doğrulanamadı: bu cihaz için geçerli bir lisans yok.");
            }
            if (Al(p, "company") != Ayar("WSLISANSNO") || Al(p, "username") != Ayar("WSKULLANICI") || Al(p, "password") != Ayar("WSPAROLA"))
            {
                return Sonuc.Hata("Firma kodu, kullanıcı adı veya parola hatalı!");
            }
            string udid = Al(p, "udid");
            string xml = Al(p, "xml");
            switch (islem)
            {
                case "sp_musterikaydet":
                    return Musteri(xml, udid);
                case "sp_gpsetiketkaydet":
                    depo.Calistir("UPDATE chtanim SET GPSENLEM=@p0, GPSBOYLAM=@p1 WHERE ID=@p2",
                        Sayi(Etiket(xml, "GPSENLEM")), Sayi(Etiket(xml, "GPSBOYLAM")), Sayi(Etiket(xml, "CHID")));
                    return Sonuc.Kayit(Belge(islem, xml, udid));
                case "sp_ziyaretkaydet":
                case "sp_sipariskaydet":
                case "sp_faturakaydet":
                case "sp_tahsilatkaydet":
                case "sp_evraktahsilatkaydet":
                case "sp_depohareketkaydet":
                    return Sonuc.Kayit(Belge(islem, xml, udid));
                case "sp_logkaydet1":
                    depo.Calistir("INSERT INTO sunuculog (TIP, UDID, TARIH) VALUES (@p0, @p1, @p2)",
                        Sayi(Al(p, "tip")), udid, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                    return Sonuc.Kayit(Convert.ToInt32(depo.Deger("SELECT max(ID) FROM sunuculog")));
                case "db_filedownload":
                    Sonuc s = new Sonuc();
                    s.FILENAME = "LEDMobil_DB_SUNUCU";
                    s.FILE = depo.Paket(s.FILENAME, adres);
                    return s;
                case "dbay_filedownload":
                case "dhar_filedownload":
                    // the vehicle-load and depot-movement files hold the same tables: the same store serves them
                    Sonuc d = new Sonuc();
                    d.FILENAME = islem == "dbay_filedownload" ? "LEDMobil_DB_AY_SUNUCU" : "LEDMobil_DB_DHAR_SUNUCU";
                    d.FILE = depo.Paket(d.FILENAME, adres);
                    return d;
                case "fn_caribakiye":
                    return Tablo("CARIBAKIYE", "SELECT ID, coalesce(BAKIYE,0) AS BAKIYE, coalesce(BORCALACAK,'') AS BORCALACAK, "
                        + "coalesce(CEKBAKIYE,0) AS CEKBAKIYE, coalesce(SENETBAKIYE,0) AS SENETBAKIYE, coalesce(KREDILIMIT,0) AS KREDILIMIT, "
                        + "coalesce(RISKLIMIT,0) AS RISKLIMIT, coalesce(FIYATLISTEID,0) AS FIYATLISTEID FROM chtanim ORDER BY ID");
                case "fn_stokbakiye":
                    return Tablo("STOKBAKIYE", "SELECT ID, coalesce(MIKTAR,0) AS MIKTAR FROM stoktanim ORDER BY ID");
                case "fn_stokfiyat":
                    string sql = "SELECT ID";
                    foreach (string k in new[] { "FIYAT1", "FIYAT2", "FIYAT3", "FIYAT4", "FIYAT5", "ISKONTO1", "ISKONTO2", "ISKONTO3",
                        "FSMINFIYAT", "FSMINISK1", "FSMINISK2", "FSMINISK3", "FSMAXFIYAT", "FSMAXISK1", "FSMAXISK2", "FSMAXISK3" })
                        sql += ", coalesce(" + k + ",0) AS " + k;
                    return Tablo("STOKFIYAT", sql + " FROM stoktanim ORDER BY ID");
                case "fn_fiyat":
                    return Tablo("FIYAT", "SELECT ID, coalesce(STOKID,0) AS STOKID, coalesce(CHID,0) AS CHID, coalesce(FIYAT,0) AS FIYAT "
                        + "FROM fiyat WHERE @p0=0 OR CHID=@p0 ORDER BY ID", Sayi(Al(p, "cariid")));
                case "fn_fiyatliste":
                    return Tablo("FIYATLISTE", "SELECT ID, coalesce(FIYATLISTEID,0) AS FIYATLISTEID, coalesce(STOKID,0) AS STOKID, "
                        + "coalesce(FIYAT,0) AS FIYAT, coalesce(ISKONTO1,0) AS ISKONTO1, coalesce(ISKONTO2,0) AS ISKONTO2, coalesce(ISKONTO3,0) AS ISKONTO3 "
                        + "FROM fiyatliste WHERE @p0=0 OR FIYATLISTEID=(SELECT coalesce(FIYATLISTEID,0) FROM chtanim WHERE ID=@p0) ORDER BY ID",
                        Sayi(Al(p, "cariid")));
                case "fn_paletbul":
                    return Tablo("PALET", "SELECT coalesce(CHID,0) AS CHID, STOKID, coalesce(MIKTAR,0) AS MIKTAR, coalesce(AMBALAJMIKTAR,0) AS AMBALAJMIKTAR "
                        + "FROM palet WHERE ID=@p0", Sayi(Al(p, "paletid")));
                default:
                    return Sonuc.Hata("Bu işlem sunucuda tanımlı değil: " + islem);
            }
        }

        Sonuc Tablo(string ad, string sql, params object[] prm)
        {
            Sonuc s = new Sonuc();
            s.DT = depo.Tablo(ad, sql, prm);
            return s;
        }

        // A new customer joins the head office's customer list under a new id, which is the answer.
        Sonuc Musteri(string xml, string udid)
        {
            int id = Convert.ToInt32(depo.Deger("SELECT coalesce(max(ID),0)+1 FROM chtanim"));
            depo.Calistir("INSERT INTO chtanim (ID, CHUNVAN, ADRES, ILI, ILCESI, VERGIDAIRESI, VERGINO, TEL1, TEL2, CHYETKILI, KDVDAHIL, ONAYLI) "
                + "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, 1)", id,
                Etiket(xml, "CHUNVAN"), Etiket(xml, "ADRES"), Etiket(xml, "IL"), Etiket(xml, "ILCE"), Etiket(xml, "VERGIDAIRESI"),
                Etiket(xml, "VERGINO"), Etiket(xml, "TEL1"), Etiket(xml, "TEL2"), Etiket(xml, "YETKILI"), Sayi(Etiket(xml, "KDVDAHIL")));
            depo.Calistir("INSERT INTO gelen (ISLEM, KAYITID, DURUM, CHID, EVRAKNO, TARIH, UDID, ALINMA, XML) VALUES ('sp_musterikaydet', @p0, 0, @p0, '', NULL, @p1, @p2, @p3)",
                id, udid, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), xml);
            return Sonuc.Kayit(id);
        }

        // A document (visit, order, invoice, collection, depot movement) is kept as sent. A new one
        // (EVRAKID 0) gets a new id; one sent before (EVRAKID = its id) is replaced and keeps its id.
        int Belge(string islem, string xml, string udid)
        {
            int evrakid = Sayi(Etiket(xml, "EVRAKID"));
            string tarih = Etiket(xml, "TARIH");
            if (tarih == "") tarih = Etiket(xml, "BASTARIHSAAT");
            object[] degerler = { Sayi(Etiket(xml, "DURUM")), Sayi(Etiket(xml, "CHID")), Etiket(xml, "EVRAKNO"), Tarih(tarih), udid,
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), xml, islem, evrakid };
            if (evrakid > 0 && depo.Calistir("UPDATE gelen SET DURUM=@p0, CHID=@p1, EVRAKNO=@p2, TARIH=@p3, UDID=@p4, ALINMA=@p5, XML=@p6 "
                + "WHERE ISLEM=@p7 AND KAYITID=@p8", degerler) > 0)
            {
                return evrakid;
            }
            depo.Calistir("INSERT INTO gelen (DURUM, CHID, EVRAKNO, TARIH, UDID, ALINMA, XML, ISLEM) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)", degerler);
            int id = Convert.ToInt32(depo.Deger("SELECT max(ID) FROM gelen"));
            depo.Calistir("UPDATE gelen SET KAYITID=@p0 WHERE ID=@p0", id);
            return id;
        }
    }
}
