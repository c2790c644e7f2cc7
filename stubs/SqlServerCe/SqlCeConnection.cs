// Stands in for System.Data.SqlServerCe.SqlCeConnection (SQL Server Compact on the handheld).
// The database is a SQLite file reached through Mono.Data.Sqlite: "DataSource=LEDMobil_DB",
// "DataSource = LEDMobil_DB" and "Data Source=LEDMobil_DB; Persist Security Info=False;" all name
// the file LEDMobil_DB in the current directory (made empty when it is missing, as a new database).
// Open() on an open connection passes; each Open() is matched by one Close(), and the file is let go
// when the first Open() is closed (or on Dispose), so a part that opens and closes the program's
// shared connection around its own statements leaves it open for the rest of the program.
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection : IDisposable
    {
        static SqlCeConnection()
        {
            SqliteFunction.RegisterFunction(typeof(SqlCeConvert));
        }

        readonly string file;
        int opened;
        internal SqliteConnection Sqlite;

        public SqlCeConnection(string connectionString)
        {
            foreach (string part in connectionString.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && part.Substring(0, eq).Replace(" ", "").ToLowerInvariant() == "datasource")
                    file = part.Substring(eq + 1).Trim();
            }
            if (string.IsNullOrEmpty(file)) throw new ArgumentException("No Data Source in: " + connectionString);
        }

        public ConnectionState State
        {
            get { return opened > 0 ? ConnectionState.Open : ConnectionState.Closed; }
        }

        public void Open()
        {
            if (opened++ > 0) return;
            try
            {
                var b = new SqliteConnectionStringBuilder();
                b.DataSource = Path.GetFullPath(file);
                Sqlite = new SqliteConnection(b.ConnectionString);
                Sqlite.Open();
            }
            catch (SqliteException e)
            {
                opened = 0;
                Sqlite = null;
                throw new SqlCeException(e);
            }
        }

        public void Close()
        {
            if (opened == 0) return;
            if (--opened == 0)
            {
                Sqlite.Dispose();
                Sqlite = null;
            }
        }

        public void Dispose()
        {
            if (opened > 0) opened = 1;
            Close();
        }

        public SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand(null, this);
        }
    }
}
