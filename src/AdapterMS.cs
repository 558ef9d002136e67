/*
 * Wraps OLE DB and SQL Server data adapters behind IAdapter; each Update overload hands the table
 * or rows straight to the wrapped adapter, which writes their pending changes.
 */
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data;

namespace DataGatherer
{
    public class AdapterMSAccess : IAdapter
    {
        private OleDbDataAdapter m_da;
        public AdapterMSAccess(OleDbDataAdapter da)
        {
            m_da = da;
        }
        public void Update(DataTable dt)
        {
            m_da.Update(dt);
        }
        public void Update(DataRow[] dr)
        {
            m_da.Update(dr);
        }
    }
    /// <summary>
    /// Same pass-through as AdapterMSAccess, over a SqlDataAdapter.
    /// </summary>
    public class AdapterMSSQL : IAdapter
    {
        private SqlDataAdapter m_da;
        public AdapterMSSQL(SqlDataAdapter da)
        {
            m_da = da;
        }
        public void Update(DataTable dt)
        {
            m_da.Update(dt);
        }
        public void Update(DataRow[] dr)
        {
            m_da.Update(dr);
        }
    }
}
