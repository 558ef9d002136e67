/*
 * Wraps a SQL Server Compact connection behind IConnection, so Open and Close reach it without
 * callers naming its type.
 */
using System.Data.SqlServerCe;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace DataGatherer
{
    public class ConnectionCE : IConnection
    {
        private SqlCeConnection m_conn;
        public ConnectionCE(SqlCeConnection conn)
        {
            m_conn = conn;
        }
        public void Open()
        {
            m_conn.Open();
        }
        public void Close()
        {
            m_conn.Close();
        }
    }
}
