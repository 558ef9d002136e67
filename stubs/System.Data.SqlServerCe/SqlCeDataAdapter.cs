// Stand-in for SQL Server Compact's SqlCeDataAdapter and SqlCeCommandBuilder, which need the
// native Windows engine. SQLite's adapter fills and saves; its command builder writes the
// INSERT, UPDATE and DELETE from the key columns and leaves the identity key out of the INSERT.
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeDataAdapter
    {
        internal readonly SqliteDataAdapter Adapter;

        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection connection)
        {
            Adapter = new SqliteDataAdapter(new SqlCeCommand(selectCommandText, connection).Command);
        }

        /// <summary>
        /// An IDENTITY key comes back as int, as from SQL Server Compact, rather than as SQLite's
        /// 64-bit rowid: its column is added as int before the rows are read.
        /// </summary>
        public int Fill(DataTable dataTable)
        {
            DataTable schema = new DataTable();
            Adapter.FillSchema(schema, SchemaType.Source);
            foreach (DataColumn column in schema.Columns)
            {
                if (column.AutoIncrement && !dataTable.Columns.Contains(column.ColumnName))
                {
                    dataTable.Columns.Add(column.ColumnName, typeof(int));
                }
            }
            return Adapter.Fill(dataTable);
        }

        public int Update(DataTable dataTable)
        {
            return Adapter.Update(dataTable);
        }

        public int Update(DataRow[] dataRows)
        {
            return Adapter.Update(dataRows);
        }
    }

    public class SqlCeCommandBuilder
    {
        // The adapter's RowUpdating event keeps the builder alive.
        public SqlCeCommandBuilder(SqlCeDataAdapter adapter)
        {
            new SqliteCommandBuilder(adapter.Adapter);
        }
    }
}
