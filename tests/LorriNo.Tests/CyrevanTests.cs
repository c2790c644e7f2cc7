using System;
using System.Collections;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using Xunit;
using lib = CYREVAN.lib;

namespace LorriNo.Tests
{
    // CYREVAN's database helper on a SQLite file through the SQL Server CE stand-in, and the rules of
    // that stand-in the program's SQL rests on.
    public class CyrevanTests
    {
        // Runs the action while a timer clicks OK on every message box it opens (on this thread); gives their number.
        static int ClosingBoxes(Action action)
        {
            int boxes = 0;
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form f in new ArrayList(Application.OpenForms))
                    if (!f.InvokeRequired)
                        foreach (Control c in f.Controls)
                            if (c is Button) { ((Button)c).PerformClick(); boxes++; break; }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return boxes;
        }

        static SqlCeConnection NewDatabase()
        {
            TestDb.NewWorkDir(false);
            SqlCeConnection conn = lib.LTM_baglantiyarat("DataSource=LEDMobil_DB");
            conn.Open();
            return conn;
        }

        [Fact]
        public void Queries_the_text_buffer_and_field_readers_work()
        {
            NewDatabase();
            Assert.Equal(0, ClosingBoxes(() =>
            {
                Assert.True(lib.LTM_sqlsorgucalistir("CREATE TABLE stoktanim (ID int, STOKISIM nvarchar(50), FIYAT1 float, YUKLU bit)"));
                Assert.True(lib.LTM_sqlsorgucalistir("INSERT INTO stoktanim VALUES (7, 'Ayran', 2.5, 1)"));
                Assert.True(lib.LTM_sqlsorgucalistir("INSERT INTO stoktanim VALUES (8, 'Su', 1, 0)"));

                lib.LTM_kodsifirla();
                lib.LTM_kodekle("SELECT * from stoktanim");
                lib.LTM_kodekle("ORDER BY ID");
                DataTable dt = lib.LTM_sqlsorgugetir();
                Assert.Equal(2, lib.LTMRecCount(dt));
                Assert.Equal(7, lib.LTMFieldN(dt, 0, "ID"));
                Assert.Equal(2.5, lib.LTMFieldF(dt.Rows[0], "FIYAT1"));
                Assert.Equal("Su", lib.LTMFieldA(dt, 1, "STOKISIM"));
                Assert.True(lib.LTMFieldB(dt.Rows[0], "YUKLU"));
                Assert.False(lib.LTMFieldB(dt.Rows[1], "YUKLU"));

                lib.LTM_kodsifirla();
                lib.LTM_kodekle("SELECT STOKISIM from stoktanim where YUKLU=0");
                Assert.Equal("Su", lib.LTMFieldA(lib.LTM_sqlsorgugetir().Rows[0], "STOKISIM"));

                Assert.Equal("20", lib.LTMParam("10,20,30", 2, ","));
                Assert.Equal(30, lib.LTMParamN("10,20,30", 3, ","));
                Assert.Equal(3, lib.LTMParamCount("10,20,30", ","));
            }));
        }

        [Fact]
        public void Bad_sql_shows_its_messages_and_gives_null_or_false()
        {
            NewDatabase();
            DataTable dt = new DataTable();
            bool done = true;
            int boxes = ClosingBoxes(() =>
            {
                dt = lib.LTM_sqlsorgugetir("SELECT * from yok");
                done = lib.LTM_sqlsorgucalistir("UPDATE yok SET A=1");
            });
            Assert.Null(dt);
            Assert.False(done);
            Assert.True(boxes > 0);
        }

        [Fact]
        public void Month_first_literals_and_date_parameters_read_back_as_dates_in_date_order()
        {
            SqlCeConnection conn = NewDatabase();
            DataTable rows = null, converted = null;
            Assert.Equal(0, ClosingBoxes(() =>
            {
                lib.LTM_sqlsorgucalistir("CREATE TABLE islem (ID int, TARIH datetime, SAAT datetime)");
                // as evraktahsilatfrm writes them: 'MM.dd.yyyy' and 'HH:mm:ss'
                lib.LTM_sqlsorgucalistir("INSERT INTO islem VALUES (1, '01.05.2024', '14:30:00')");
                lib.LTM_sqlsorgucalistir("INSERT INTO islem VALUES (2, '12.31.2023', '09:05:00')");
                SqlCeCommand cmd = conn.CreateCommand();
                cmd.CommandText = "INSERT INTO islem (ID, TARIH) VALUES (3, @TARIH)";
                cmd.Parameters.AddWithValue("@TARIH", new DateTime(2024, 1, 3, 16, 45, 0));
                cmd.ExecuteNonQuery();

                rows = lib.LTM_sqlsorgugetir("SELECT ID, TARIH, SAAT FROM islem ORDER BY TARIH");
                converted = lib.LTM_sqlsorgugetir("SELECT convert(nvarchar,TARIH,101) as T, convert(nvarchar(8),SAAT,108) as S, "
                    + "convert(nvarchar,coalesce(SAAT,0),101) as B FROM islem WHERE TARIH >= '01.01.2024' ORDER BY TARIH");
            }));
            Assert.Equal(new[] { 2, 3, 1 }, new[] { lib.LTMFieldN(rows.Rows[0], "ID"), lib.LTMFieldN(rows.Rows[1], "ID"), lib.LTMFieldN(rows.Rows[2], "ID") });
            Assert.Equal(new DateTime(2024, 1, 3, 16, 45, 0), rows.Rows[1]["TARIH"]);
            Assert.Equal(new DateTime(2024, 1, 5), Convert.ToDateTime(rows.Rows[2]["TARIH"]));
            Assert.Equal(new TimeSpan(14, 30, 0), Convert.ToDateTime(rows.Rows[2]["SAAT"]).TimeOfDay);

            Assert.Equal(2, converted.Rows.Count);
            Assert.Equal("01/03/2024", converted.Rows[0]["T"]);
            Assert.Equal("01/01/1900", converted.Rows[0]["B"]);
            Assert.Equal("14:30:00", converted.Rows[1]["S"]);
        }
    }
}
