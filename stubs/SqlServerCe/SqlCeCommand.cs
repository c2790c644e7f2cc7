// Stands in for System.Data.SqlServerCe.SqlCeCommand: runs its SQL Server Compact text on the
// connection's SQLite file, after SqlCeDialect has turned the few SQL Server forms into SQLite ones.
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeCommand : IDisposable
    {
        internal readonly SqlCeConnection Connection;

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
            Parameters = new SqlCeParameterCollection();
        }

        public string CommandText { get; set; }

        public SqlCeParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand c = ToSqlite("ExecuteNonQuery"))
            {
                try
                {
                    return c.ExecuteNonQuery();
                }
                catch (SqliteException e)
                {
                    throw new SqlCeException(e);
                }
            }
        }

        internal SqliteCommand ToSqlite(string method)
        {
            if (Connection.Sqlite == null)
                throw new InvalidOperationException(method + " requires an open and available Connection. The connection's current state is Closed.");
            var c = new SqliteCommand(SqlCeDialect.Translate(CommandText), Connection.Sqlite);
            foreach (SqlCeParameter p in Parameters.List)
                c.Parameters.Add(new SqliteParameter(p.Name, SqlCeDialect.ToSqlite(p.Value)));
            return c;
        }

        /// <summary>
        /// This stub's Dispose does nothing, while SqlCeCommand's releases the command's resources.
        /// Here each call disposes the SqliteCommand it builds.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
