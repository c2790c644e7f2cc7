// Part of the stand-in for the head-office sync web service: its data, a SQLite file made from the
// program's own schema (011_LorriNo/data/LEDMobil_DB.sql) plus three tables of its own: gelen (every
// upload, with the id given to it), palet (pallet lines for fn_paletbul) and sunuculog (sp_logkaydet1).
// Dates are stored as 'yyyy-MM-dd HH:mm:ss' text, as the SQL Server CE stand-in stores them.
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using Mono.Data.Sqlite;

namespace SyncServer
{
    public class Depo
    {
        static readonly string[] SunucuTablolari = { "gelen", "palet", "sunuculog" };
        readonly string dosya;

        public Depo(string dosya, string sema)
        {
            this.dosya = Path.GetFullPath(dosya);
            if (!File.Exists(this.dosya))
            {
                Calistir(File.ReadAllText(sema));
            }
            Calistir("CREATE TABLE IF NOT EXISTS gelen (ID INTEGER PRIMARY KEY AUTOINCREMENT, ISLEM NVARCHAR(30), KAYITID INT, "
                + "DURUM INT, CHID INT, EVRAKNO NVARCHAR(20), TARIH DATETIME, UDID NVARCHAR(60), ALINMA DATETIME, XML NTEXT);"
                + "CREATE TABLE IF NOT EXISTS palet (ID INT, CHID INT, STOKID INT, MIKTAR FLOAT, AMBALAJMIKTAR FLOAT);"
                + "CREATE TABLE IF NOT EXISTS sunuculog (ID INTEGER PRIMARY KEY AUTOINCREMENT, TIP INT, UDID NVARCHAR(60), TARIH DATETIME);");
        }

        SqliteConnection Baglan(string file)
        {
            SqliteConnection c = new SqliteConnection("Data Source=" + file);
            c.Open();
            return c;
        }

        public int Calistir(string sql, params object[] prm)
        {
            using (SqliteConnection c = Baglan(dosya))
            using (SqliteCommand cmd = Komut(c, sql, prm))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public object Deger(string sql, params object[] prm)
        {
            using (SqliteConnection c = Baglan(dosya))
            using (SqliteCommand cmd = Komut(c, sql, prm))
            {
                return cmd.ExecuteScalar();
            }
        }

        static SqliteCommand Komut(SqliteConnection c, string sql, object[] prm)
        {
            SqliteCommand cmd = new SqliteCommand(sql, c);
            for (int i = 0; i < prm.Length; i++)
            {
                cmd.Parameters.Add(new SqliteParameter("@p" + i, prm[i] ?? DBNull.Value));
            }
            return cmd;
        }

        // A query's rows as a named DataTable. A column's type is taken from its values (whole numbers
        // int, else double, else text), as the client turns each value into SQL text.
        public DataTable Tablo(string ad, string sql, params object[] prm)
        {
            DataTable dt = new DataTable(ad);
            using (SqliteConnection c = Baglan(dosya))
            using (SqliteCommand cmd = Komut(c, sql, prm))
            using (SqliteDataReader r = cmd.ExecuteReader())
            {
                int n = r.FieldCount;
                var satirlar = new System.Collections.Generic.List<object[]>();
                while (r.Read())
                {
                    object[] v = new object[n];
                    for (int i = 0; i < n; i++) v[i] = r.GetValue(i);
                    satirlar.Add(v);
                }
                for (int i = 0; i < n; i++)
                {
                    Type t = typeof(int);
                    foreach (object[] v in satirlar)
                    {
                        object x = v[i];
                        if (x is DBNull) continue;
                        if (x is string) { t = typeof(string); break; }
                        if (x is double || x is float || x is decimal) t = typeof(double);
                        else if (x is long && ((long)x > int.MaxValue || (long)x < int.MinValue) && t == typeof(int)) t = typeof(long);
                    }
                    dt.Columns.Add(r.GetName(i), t);
                }
                foreach (object[] v in satirlar)
                {
                    DataRow row = dt.NewRow();
                    for (int i = 0; i < n; i++)
                    {
                        row[i] = v[i] is DBNull ? DBNull.Value : Convert.ChangeType(v[i] is bool ? ((bool)v[i] ? 1 : 0) : v[i], dt.Columns[i].DataType, CultureInfo.InvariantCulture);
                    }
                    dt.Rows.Add(row);
                }
            }
            return dt;
        }

        // The whole database as the client takes it: a zip holding one entry NAME/NAME, without the
        // server's own tables, its WSURL pointing at the address the client reached.
        public byte[] Paket(string ad, string wsurl)
        {
            string gecici = Path.Combine(Path.GetTempPath(), "syncserver-" + Guid.NewGuid().ToString("N"));
            try
            {
                File.Copy(dosya, gecici);
                using (SqliteConnection c = Baglan(gecici))
                {
                    foreach (string t in SunucuTablolari)
                    {
                        using (SqliteCommand cmd = new SqliteCommand("DROP TABLE IF EXISTS " + t, c)) cmd.ExecuteNonQuery();
                    }
                    using (SqliteCommand cmd = Komut(c, "UPDATE ayar SET DEGER=@p0 WHERE TANIM='WSURL'", new object[] { wsurl })) cmd.ExecuteNonQuery();
                }
                using (MemoryStream ms = new MemoryStream())
                {
                    using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                    {
                        ZipArchiveEntry e = zip.CreateEntry(ad + "/" + ad);
                        using (Stream s = e.Open())
                        using (FileStream f = File.OpenRead(gecici))
                        {
                            f.CopyTo(s);
                        }
                    }
                    return ms.ToArray();
                }
            }
            finally
            {
                SqliteConnection.ClearAllPools();
                if (File.Exists(gecici)) File.Delete(gecici);
            }
        }
    }
}
