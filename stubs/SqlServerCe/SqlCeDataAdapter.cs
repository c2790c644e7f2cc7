// Stands in for System.Data.SqlServerCe.SqlCeDataAdapter: fills a DataTable (or the table "Table"
// of a DataSet) from a select. A closed connection is opened for the fill and closed again; an open
// one stays open. Columns of a table keep their declared types (int -> Int32, float -> Double,
// nvarchar -> String, bit -> Boolean, datetime -> DateTime); a computed column (SUM, CASE, coalesce
// ...) takes the type of its values, numbers mixed with fractions reading as Double and values in
// the stored date form as DateTime.
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeDataAdapter : IDisposable
    {
        public SqlCeDataAdapter(SqlCeCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection selectConnection)
            : this(new SqlCeCommand(selectCommandText, selectConnection))
        {
        }

        public SqlCeCommand SelectCommand { get; set; }

        public int Fill(DataSet dataSet)
        {
            return Fill(dataSet, null);
        }

        public int Fill(DataTable dataTable)
        {
            return Fill(null, dataTable);
        }

        int Fill(DataSet dataSet, DataTable table)
        {
            SqlCeConnection con = SelectCommand.Connection;
            bool closed = con.State == ConnectionState.Closed;
            if (closed) con.Open();
            try
            {
                using (SqliteCommand c = SelectCommand.ToSqlite("Fill"))
                using (SqliteDataReader r = c.ExecuteReader())
                {
                    int n = r.FieldCount;
                    if (n == 0) return 0;
                    var rows = new List<object[]>();
                    while (r.Read())
                    {
                        var values = new object[n];
                        r.GetValues(values);
                        rows.Add(values);
                    }
                    if (table == null)
                        table = dataSet.Tables.Contains("Table") ? dataSet.Tables["Table"] : dataSet.Tables.Add("Table");
                    var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                    var columns = new DataColumn[n];
                    for (int i = 0; i < n; i++)
                    {
                        string name = r.GetName(i), unique = name;
                        for (int k = 1; !names.Add(unique); k++) unique = name + k;
                        Type type = r.GetDataTypeName(i) != "" ? r.GetFieldType(i) : SqlCeDialect.ComputedType(rows, i);
                        columns[i] = table.Columns[unique] ?? table.Columns.Add(unique, type);
                    }
                    table.BeginLoadData();
                    foreach (object[] values in rows)
                    {
                        DataRow row = table.NewRow();
                        for (int i = 0; i < n; i++) row[columns[i]] = values[i];
                        table.Rows.Add(row);
                    }
                    table.EndLoadData();
                    table.AcceptChanges();
                    return rows.Count;
                }
            }
            catch (SqliteException e)
            {
                throw new SqlCeException(e);
            }
            finally
            {
                if (closed) con.Close();
            }
        }

        public void Dispose()
        {
        }
    }
}
