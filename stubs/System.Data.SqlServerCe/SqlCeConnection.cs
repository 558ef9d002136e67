// Stand-in for SQL Server Compact's SqlCeConnection, which needs the native Windows engine.
// It opens the .sdf file named by the connection string's Data Source as a SQLite database.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection
    {
        internal readonly SqliteConnection Connection;

        public SqlCeConnection(string connectionString)
        {
            // Guids are kept as text, so the quoted GUIDs in the program's WHERE clauses match.
            Connection = new SqliteConnection("Data Source=" + DataSource(connectionString) + ";BinaryGUID=False");
        }

        public void Open()
        {
            Connection.Open();
        }

        public void Close()
        {
            Connection.Close();
        }

        /// <summary>
        /// The file path of the Data Source, with the Windows backslashes that SQLite's native code
        /// does not take turned into slashes.
        /// </summary>
        internal static string DataSource(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            return builder["Data Source"].ToString().Replace('\\', '/');
        }
    }
}
