// Part of the System.Data.SqlServerCe stand-in: SQL Server's convert(nvarchar,X,101) (MM/dd/yyyy)
// and convert(nvarchar(8),X,108) (HH:mm:ss) as the SQLite function ce_convert(X, style).
// A number X is a count of days from 1900-01-01, as SQL Server reads coalesce(date,0).
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    [SqliteFunction(Name = "ce_convert", Arguments = 2, FuncType = FunctionType.Scalar)]
    class SqlCeConvert : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            object v = args[0];
            if (v == null || v is DBNull) return DBNull.Value;
            DateTime? d = v is string ? SqlCeDialect.ReadDate((string)v) : new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(v));
            if (d == null) return v;
            switch (Convert.ToInt32(args[1]))
            {
                case 101: return d.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
                case 108: return d.Value.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
                default: return v;
            }
        }
    }
}
