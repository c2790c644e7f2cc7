// Part of the System.Data.SqlServerCe stand-in: SQL Server's convert(nvarchar,X,101) (MM/dd/yyyy)
// and convert(nvarchar(8),X,108) (HH:mm:ss) as the SQLite function ce_convert(X, style).
// X is a stored date, a time alone ('14:30:00' as the code writes SAAT), or a number: a count of days
// from 1900-01-01, as SQL Server reads coalesce(date,0).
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
            DateTime d;
            if (!(v is string)) d = new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(v));
            else if (!DateTime.TryParseExact((string)v, new[] { SqlCeDialect.DateForm, "HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                return v;
            switch (Convert.ToInt32(args[1]))
            {
                case 101: return d.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
                case 108: return d.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
                default: return v;
            }
        }
    }
}
