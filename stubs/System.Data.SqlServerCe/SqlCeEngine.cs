// Stand-in for SQL Server Compact's SqlCeEngine, which needs the native Windows engine.
// CreateDatabase makes the empty file, which SQLite opens as an empty database.
using System.IO;

namespace System.Data.SqlServerCe
{
    public class SqlCeEngine
    {
        private readonly string m_Path;

        public SqlCeEngine(string connectionString)
        {
            m_Path = SqlCeConnection.DataSource(connectionString);
        }

        public void CreateDatabase()
        {
            // FileMode.CreateNew refuses a file that is already there, as the engine does.
            new FileStream(m_Path, FileMode.CreateNew).Close();
        }
    }
}
