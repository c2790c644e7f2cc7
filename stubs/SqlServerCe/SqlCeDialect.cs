// Part of the System.Data.SqlServerCe stand-in: the SQL Server Compact forms the program's SQL uses,
// turned into SQLite ones, and the one text form dates are kept in ('yyyy-MM-dd HH:mm:ss', which
// sorts and compares in date order and reads back as DateTime from datetime columns).
//  - a 'MM.dd.yyyy' date literal becomes 'yyyy-MM-dd 00:00:00';
//  - a DateTime parameter is stored as 'yyyy-MM-dd HH:mm:ss';
//  - convert(nvarchar,X,101) and convert(nvarchar(8),X,108) call SqlCeConvert.
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace System.Data.SqlServerCe
{
    static class SqlCeDialect
    {
        internal const string DateForm = "yyyy-MM-dd HH:mm:ss";

        static readonly Regex DateLiteral = new Regex(@"'(\d\d)\.(\d\d)\.(\d\d\d\d)'");
        static readonly Regex Convert = new Regex(@"\bconvert\s*\(\s*nvarchar\s*(\(\s*\d+\s*\))?\s*,", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

        internal static string Translate(string sql)
        {
            sql = DateLiteral.Replace(sql ?? "", "'$3-$1-$2 00:00:00'");
            return Convert.Replace(sql, "ce_convert(");
        }

        internal static object ToSqlite(object value)
        {
            if (value == null) return DBNull.Value;
            if (value is DateTime) return ((DateTime)value).ToString(DateForm, CultureInfo.InvariantCulture);
            return value;
        }

        // The type of a computed column, from its values (SQLite gives Int64, Double or String);
        // values in the stored date form are turned into DateTime in place.
        internal static Type ComputedType(List<object[]> rows, int i)
        {
            Type type = null;
            foreach (object[] row in rows)
            {
                object v = row[i];
                if (v is DBNull) continue;
                DateTime d;
                Type t = v is string && DateTime.TryParseExact((string)v, DateForm, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)
                    ? typeof(DateTime) : v.GetType();
                if (type == null || type == t) type = t;
                else if ((type == typeof(long) || type == typeof(double)) && (t == typeof(long) || t == typeof(double))) type = typeof(double);
                else type = typeof(string);
            }
            if (type == typeof(DateTime))
                foreach (object[] row in rows)
                    if (row[i] is string) row[i] = DateTime.ParseExact((string)row[i], DateForm, CultureInfo.InvariantCulture);
            return type ?? typeof(object);
        }
    }
}
