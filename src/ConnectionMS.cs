/*
 * Wraps OLE DB and SQL Server connections behind IConnection; Open and Close pass straight through
 * to a connection the caller built and configured.
 */
using System.Data.OleDb;
using System.Data.SqlClient;

namespace DataGatherer
{
    public class ConnectionMSAccess : IConnection
    {
        private OleDbConnection m_conn;
        public ConnectionMSAccess(OleDbConnection conn)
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
    /// <summary>
    /// Same pass-through as ConnectionMSAccess, over a SqlConnection.
    /// </summary>
    public class ConnectionMSSQL : IConnection
    {
        private SqlConnection m_conn;
        public ConnectionMSSQL(SqlConnection conn)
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
