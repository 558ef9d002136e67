// Stand-in for SQL Server Compact's SqlCeCommand and SqlCeDataReader, which need the native
// Windows engine. Statements run on SQLite.
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeCommand
    {
        // SQLite assigns a key itself only to an "integer PRIMARY KEY" column, so the Compact
        // dialect's int IDENTITY key is declared that way.
        private static readonly Regex IdentityKey = new Regex(@"\bint\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)(\s+NOT\s+NULL)?\s+PRIMARY\s+KEY", RegexOptions.IgnoreCase);

        internal readonly SqliteCommand Command;

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            Command = new SqliteCommand(IdentityKey.Replace(commandText, "integer PRIMARY KEY AUTOINCREMENT"), connection.Connection);
        }

        public CommandType CommandType
        {
            set { Command.CommandType = value; }
        }

        public int ExecuteNonQuery()
        {
            return Command.ExecuteNonQuery();
        }

        /// <summary>
        /// Reads the schema and closes the SQLite reader at once: an open SQLite statement would
        /// hold a lock on the whole file and keep other connections from saving.
        /// </summary>
        public SqlCeDataReader ExecuteReader(CommandBehavior behavior)
        {
            using (SqliteDataReader reader = Command.ExecuteReader(behavior))
            {
                return new SqlCeDataReader(reader.GetSchemaTable());
            }
        }
    }

    public class SqlCeDataReader
    {
        private readonly DataTable m_Schema;

        internal SqlCeDataReader(DataTable schema)
        {
            m_Schema = schema;
        }

        public DataTable GetSchemaTable()
        {
            return m_Schema;
        }

        /// <summary>
        /// Nothing is left to release: the SQLite reader was closed when the schema was read.
        /// </summary>
        public void Close()
        {
        }
    }
}
