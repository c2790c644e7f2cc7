/*
 * Static helpers for a SQL Server Compact database. They either fill a DataTable from a query or
 * run a non-query, on a passed connection or on a shared static one, with the SQL text passed in
 * or built up in a shared static buffer. To use the buffer, clear it with LTM_kodsifirla, append
 * fragments with LTM_kodekle, then call an overload without a kod argument; the shared connection
 * comes from LTM_baglantiyarat. SqlCeException failures are shown in message boxes and returned as
 * null or false instead of thrown. The remaining readers pull typed values out of rows and
 * delimiter-separated strings, falling back to 0, "" or false.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace CYREVAN
{
    public class lib
    {
        private SqlCeConnection gbc;

        /// <summary>
        /// Shared connection, set only by LTM_baglantiyarat; until then it is null, so the
        /// overloads without a con argument throw NullReferenceException, which the SqlCeException
        /// handlers do not catch.
        /// </summary>
        static SqlCeConnection GlobalConnection;
        /// <summary>
        /// SQL text used by the overloads without a kod argument; running a query does not clear
        /// it, so it keeps its contents until LTM_kodsifirla.
        /// </summary>
        static string GlobalKod = "";

        public static string LTM_ver_surum()
        {
            return "1.13";
        }

        //SQL SORGUSU GONDERIP SONUCU ALIYOR
        //Hata olursa null gonderioyr

        public static DataTable LTM_sqlsorgugetir(string kod, SqlCeConnection con)
        {
            try{
                // Fill opens a closed connection itself and closes it again, so this works even if
                // the connection was never opened.
                DataSet queryResult;
                SqlCeCommand sqlComm = con.CreateCommand();
                sqlComm.CommandText = kod;
                SqlCeDataAdapter sqlDA = new SqlCeDataAdapter(sqlComm);
                queryResult = new DataSet();
                sqlDA.Fill(queryResult);
                sqlDA.Dispose();
                // A statement that yields no result set leaves the DataSet with no tables, and
                // Tables[0] then throws IndexOutOfRangeException, which is not caught here.
                return queryResult.Tables[0];
            }
            catch (SqlCeException d)
            {
                // Two separate modal boxes, the error first and the SQL second, so the caller is
                // blocked until both are dismissed before null comes back.
                MessageBox.Show("HATA:" + d.Message);
                MessageBox.Show("SQL:\n" + kod);
                return null;
            }
        }

        public static DataTable LTM_sqlsorgugetir(string kod)
        {
            try
            {
                DataSet queryResult;
                // Same steps as the overload above, but on the shared connection.
                SqlCeCommand sqlComm = GlobalConnection.CreateCommand();
                sqlComm.CommandText = kod;
                SqlCeDataAdapter sqlDA = new SqlCeDataAdapter(sqlComm);
                queryResult = new DataSet();
                sqlDA.Fill(queryResult);
                sqlDA.Dispose();
                return queryResult.Tables[0];
            }
            catch (SqlCeException d)
            {
                MessageBox.Show("HATA:" + d.Message);
                MessageBox.Show("SQL:\n" + kod);
                return null;
            }
        }

        public static DataTable LTM_sqlsorgugetir(SqlCeConnection con)
        {
            try
            {
                DataSet queryResult;
                SqlCeCommand sqlComm = con.CreateCommand();
                // Caller's connection with the buffered SQL from LTM_kodekle.
                sqlComm.CommandText = GlobalKod;
                SqlCeDataAdapter sqlDA = new SqlCeDataAdapter(sqlComm);
                queryResult = new DataSet();
                sqlDA.Fill(queryResult);
                sqlDA.Dispose();
                return queryResult.Tables[0];
            }
            catch (SqlCeException d)
            {
                MessageBox.Show("HATA:" + d.Message);
                MessageBox.Show("SQL:\n" + GlobalKod);
                return null;
            }
        }

        public static DataTable LTM_sqlsorgugetir()
        {
            try
            {
                DataSet queryResult;
                // Both shared: buffered SQL on the shared connection.
                SqlCeCommand sqlComm = GlobalConnection.CreateCommand();
                sqlComm.CommandText = GlobalKod;
                SqlCeDataAdapter sqlDA = new SqlCeDataAdapter(sqlComm);
                queryResult = new DataSet();
                sqlDA.Fill(queryResult);
                sqlDA.Dispose();
                return queryResult.Tables[0];
            }
            catch (SqlCeException d)
            {
                MessageBox.Show("HATA:" + d.Message);
                MessageBox.Show("SQL:\n" + GlobalKod);
                return null;
            }
        }

        //SQL ACTION QUERY CALISTIRIYOR
        //Hata olursa false gonderioyr

        public static bool LTM_sqlsorgucalistir(string kod, SqlCeConnection con)
        {
            try
            {
                SqlCeCommand sqlComm = con.CreateCommand();
                sqlComm.CommandText = kod;
                // Unlike Fill, ExecuteNonQuery needs the connection to be open already.
                sqlComm.ExecuteNonQuery();
                sqlComm.Dispose();
                return true;
            }
            catch (SqlCeException d)
            {
                MessageBox.Show("HATA:" + d.Message);
                MessageBox.Show("SQL:\n" + kod);
                return false;
            }
        }

        public static bool LTM_sqlsorgucalistir(string kod)
        {
            try
            {
                SqlCeCommand sqlComm = GlobalConnection.CreateCommand();
                sqlComm.CommandText = kod;
                sqlComm.ExecuteNonQuery();
                sqlComm.Dispose();
                return true;
            }
            catch (SqlCeException d)
            {
                MessageBox.Show("HATA:" + d.Message);
                MessageBox.Show("SQL:\n" + kod);
                return false;
            }
        }

        public static bool LTM_sqlsorgucalistir(SqlCeConnection con)
        {
            try
            {
                SqlCeCommand sqlComm = con.CreateCommand();
                sqlComm.CommandText = GlobalKod;
                sqlComm.ExecuteNonQuery();
                sqlComm.Dispose();
                return true;
            }
            catch (SqlCeException d)
            {
                MessageBox.Show("HATA:" + d.Message);
                MessageBox.Show("SQL:\n" + GlobalKod);
                return false;
            }
        }

        public static bool LTM_sqlsorgucalistir()
        {
            try
            {
                SqlCeCommand sqlComm = GlobalConnection.CreateCommand();
                sqlComm.CommandText = GlobalKod;
                sqlComm.ExecuteNonQuery();
                sqlComm.Dispose();
                return true;
            }
            catch (SqlCeException d)
            {
                MessageBox.Show("HATA:" + d.Message);
                MessageBox.Show("SQL:\n" + GlobalKod);
                return false;
            }
        }

        public static void LTM_kodsifirla()
        {
            GlobalKod = "";
        }

        /// <summary>
        /// Fragments are joined with a single space, added only when the buffer is not empty, so
        /// there is no leading space: after reset, adding "SELECT *" then "FROM t" gives "SELECT *
        /// FROM t".
        /// </summary>
        public static void LTM_kodekle(string kod)
        {
            if (GlobalKod != "") GlobalKod += " ";
            GlobalKod += kod;
        }

        public static SqlCeConnection LTM_baglantiyarat( string connstr)
        {
            // Replaces the shared connection without opening it; the same object is returned so
            // the caller can open it.
            GlobalConnection = new SqlCeConnection(connstr);
            return GlobalConnection;
        }

        /// <summary>
        /// Any failure returns 0: a row index out of range, a missing column, DBNull, or text that
        /// is not a number. A real zero cannot be told apart from these. Convert.ToInt32 rounds
        /// fractional values to even, so 2.5 gives 2.
        /// </summary>
        public static int LTMFieldN(DataTable dt, int recno, string fieldname)
        {
            try
            {
                return Convert.ToInt32(dt.Rows[recno][fieldname]);
            }
            catch { return 0; }
        }

        public static double LTMFieldF(DataTable dt, int recno, string fieldname)
        {
            try
            {
                return Convert.ToDouble(dt.Rows[recno][fieldname]);
            }
            catch { return 0; }
        }

        /// <summary>
        /// DBNull turns into "" through ToString, so a null field and a failed read give the same
        /// result.
        /// </summary>
        public static string LTMFieldA(DataTable dt, int recno, string fieldname)
        {
            try
            {
                return dt.Rows[recno][fieldname].ToString();
            }
            catch { return ""; }
        }

        public static bool LTMFieldB(DataTable dt, int recno, string fieldname)
        {
            try
            {
                // Nonzero numbers give true, and the strings "True" and "False" parse; text such
                // as "1" or "yes" throws and so returns false.
                return Convert.ToBoolean(dt.Rows[recno][fieldname]);
            }
            catch { return false; }
        }

        public static int LTMRecCount(DataTable dt)
        {
            try
            {
                // -1 separates a null table (the exception path) from an empty one, which returns
                // 0.
                return dt.Rows.Count;
            }
            catch { return -1; }
        }

        /// <summary>
        /// Row-based forms of the readers above, with the same fallbacks, for callers that already
        /// hold a DataRow.
        /// </summary>
        public static int LTMFieldN(DataRow dr, string fieldname)
        {
            try
            {
                return Convert.ToInt32(dr[fieldname]);
            }
            catch { return 0; }
        }

        public static double LTMFieldF(DataRow dr, string fieldname)
        {
            try
            {
                return Convert.ToDouble(dr[fieldname]);
            }
            catch { return 0; }
        }

        public static string LTMFieldA(DataRow dr, string fieldname)
        {
            try
            {
                return dr[fieldname].ToString();
            }
            catch { return ""; }
        }

        public static bool LTMFieldB(DataRow dr, string fieldname)
        {
            try
            {
                return Convert.ToBoolean(dr[fieldname]);
            }
            catch { return false; }
        }

        //1,2,3,4 gibi bir string den istenilen parametreyi verir
        public static string LTMParam(string ss, int paramno, string ayrac)
        {
            int i;
            string r = "";
            // Adding one trailing delimiter closes the last field. Tracing ss "10,20,30", paramno
            // 2, ayrac ",": pa is 1 for "10", the first comma makes it 2 and "20" is collected,
            // the next comma makes it 3, so "20" is returned.
            string st = ss + ayrac;
            int pa = 1;
            for (i = 0; i < st.Length; i++)
            {
                // Each single character is compared with ayrac, so a longer delimiter never
                // matches: paramno 1 then returns the whole string with the delimiter added, and
                // any other number returns "".
                if (st.Substring(i, 1) == ayrac)
                {
                    pa++;
                }
                else
                {
                    if (pa == paramno)
                    {
                        r = r + st.Substring(i, 1);
                    }
                }
            }
            // Fields are numbered from 1. A paramno of 0 or below, one past the last field, or an
            // empty field as in "a,,b" gives "".
            return r;
        }


        // string olarak kayitli sayiyi integer cevirir bu tur sayilari ondan donusturur
        // hatalarda 0 gonderir
        public static int LTMParamN(string ss, int paramno, string ayrac) 
        {
            int i;
            string r = "";
            string st = ss + ayrac;
            int pa = 1;
            for (i = 0; i < st.Length; i++)
            {
                if (st.Substring(i, 1) == ayrac)
                {
                    pa++;
                }
                else
                {
                    if (pa == paramno)
                    {
                        r = r + st.Substring(i, 1);
                    }
                }
            }
            int rr;
            try
            {
                // Both an empty field and non-numeric text such as "x" throw FormatException, so
                // each becomes 0.
                rr = Convert.ToInt32(r);
            }
            catch
            {
                rr = 0;
            }
            return rr;
        }


        public static int LTMParamCount(string ss, string ayrac)
        {
            int i = 1;
            while (true)
            {
                // The count stops at the first empty field, so "a,,b" counts as 1 and "" as 0.
                // Every step scans the string again from the start.
                if (LTMParam(ss, i, ayrac) == "")
                {
                    break;
                }
                i++;
            }
            return i - 1;
        }



    }
}
