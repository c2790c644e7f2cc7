// Stands in for System.Data.SqlServerCe.SqlCeParameterCollection: a command's parameters.
using System.Collections.Generic;

namespace System.Data.SqlServerCe
{
    public class SqlCeParameterCollection
    {
        internal readonly List<SqlCeParameter> List = new List<SqlCeParameter>();

        public SqlCeParameter Add(SqlCeParameter value)
        {
            List.Add(value);
            return value;
        }

        public SqlCeParameter AddWithValue(string parameterName, object value)
        {
            return Add(new SqlCeParameter(parameterName, value));
        }

        public void Clear()
        {
            List.Clear();
        }
    }
}
