// Stands in for System.Data.SqlServerCe.SqlCeParameter: a named value (@NAME) for a statement.
namespace System.Data.SqlServerCe
{
    public class SqlCeParameter
    {
        internal readonly string Name;
        internal readonly object Value;

        public SqlCeParameter(string parameterName, object value)
        {
            Name = parameterName;
            Value = value;
        }
    }
}
