// Stands in for System.Data.SqlServerCe.SqlCeException: the error SQL Server Compact raises for a
// bad statement. Here it carries the SQLite error underneath.
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public class SqlCeException : DbException
    {
        internal SqlCeException(Exception sqliteError) : base(sqliteError.Message, sqliteError)
        {
        }
    }
}
