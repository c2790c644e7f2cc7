/*
 * Tests the CYREVAN database helper on a new database. Tables are created and filled through its
 * SQL runner, then read back through the buffered query text and the field readers; a second test
 * checks what a bad statement gives back and shows. NewDatabase must run first in each test.
 * ClosingBoxes wraps the helper calls, so a message box the helper opens is clicked away and
 * counted instead of blocking the test thread.
 */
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
            // This is the WinForms Timer, so Tick runs on this thread's message loop. It fires
            // only while something pumps messages, such as a modal message box opened inside the
            // action.
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // The open forms are copied into an ArrayList first, because pressing a button
                // closes its form and would change Application.OpenForms during the loop. Forms
                // that need Invoke belong to another thread and are skipped. Only the first Button
                // of each form is pressed, so each box counts once per tick.
                foreach (Form f in new ArrayList(Application.OpenForms))
                    if (!f.InvokeRequired)
                        foreach (Control c in f.Controls)
                            if (c is Button) { ((Button)c).PerformClick(); boxes++; break; }
            };
            timer.Start();
            // The finally stops and disposes the timer even when the action throws, for example on
            // a failed Assert, so no later Tick presses buttons on another test's forms.
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return boxes;
        }

        static SqlCeConnection NewDatabase()
        {
            TestDb.NewWorkDir(false);
            // The tests ignore the returned connection. The later lib calls take no connection
            // argument.
            SqlCeConnection conn = lib.LTM_baglantiyarat("DataSource=LEDMobil_DB");
            conn.Open();
            return conn;
        }

        [Fact]
        public void Queries_the_text_buffer_and_field_readers_work()
        {
            NewDatabase();
            // Zero boxes means none of these statements made the helper show a message.
            Assert.Equal(0, ClosingBoxes(() =>
            {
                Assert.True(lib.LTM_sqlsorgucalistir("CREATE TABLE stoktanim (ID int, STOKISIM nvarchar(50), FIYAT1 float, YUKLU bit)"));
                Assert.True(lib.LTM_sqlsorgucalistir("INSERT INTO stoktanim VALUES (7, 'Ayran', 2.5, 1)"));
                Assert.True(lib.LTM_sqlsorgucalistir("INSERT INTO stoktanim VALUES (8, 'Su', 1, 0)"));

                // LTM_kodsifirla clears the query text, each LTM_kodekle adds a part to it, and
                // LTM_sqlsorgugetir with no argument runs what was gathered. The two parts only
                // make valid SQL if they are joined with a separator.
                lib.LTM_kodsifirla();
                lib.LTM_kodekle("SELECT * from stoktanim");
                lib.LTM_kodekle("ORDER BY ID");
                DataTable dt = lib.LTM_sqlsorgugetir();
                // The readers take either a table with a row index or a DataRow. The bit column
                // comes back as true for 1 and false for 0, and FIYAT1 comes back as exactly 2.5.
                Assert.Equal(2, lib.LTMRecCount(dt));
                Assert.Equal(7, lib.LTMFieldN(dt, 0, "ID"));
                Assert.Equal(2.5, lib.LTMFieldF(dt.Rows[0], "FIYAT1"));
                Assert.Equal("Su", lib.LTMFieldA(dt, 1, "STOKISIM"));
                Assert.True(lib.LTMFieldB(dt.Rows[0], "YUKLU"));
                Assert.False(lib.LTMFieldB(dt.Rows[1], "YUKLU"));

                // The text is cleared again; otherwise this SELECT would be added after the
                // earlier one.
                lib.LTM_kodsifirla();
                lib.LTM_kodekle("SELECT STOKISIM from stoktanim where YUKLU=0");
                Assert.Equal("Su", lib.LTMFieldA(lib.LTM_sqlsorgugetir().Rows[0], "STOKISIM"));

                // Positions count from 1: in "10,20,30", position 2 is "20", position 3 read as a
                // number is 30, and there are 3 parts.
                Assert.Equal("20", lib.LTMParam("10,20,30", 2, ","));
                Assert.Equal(30, lib.LTMParamN("10,20,30", 3, ","));
                Assert.Equal(3, lib.LTMParamCount("10,20,30", ","));
            }));
        }

        [Fact]
        public void Bad_sql_shows_its_messages_and_gives_null_or_false()
        {
            NewDatabase();
            // dt starts non-null and done starts true, so the asserts below show that the failing
            // calls replaced them.
            DataTable dt = new DataTable();
            bool done = true;
            int boxes = ClosingBoxes(() =>
            {
                // The table yok does not exist, so both the query and the update fail.
                dt = lib.LTM_sqlsorgugetir("SELECT * from yok");
                done = lib.LTM_sqlsorgucalistir("UPDATE yok SET A=1");
            });
            Assert.Null(dt);
            Assert.False(done);
            // The test only requires at least one box; it does not fix how many each failure
            // shows.
            Assert.True(boxes > 0);
        }
    }
}
